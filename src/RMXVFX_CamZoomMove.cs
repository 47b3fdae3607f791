/*
 * When this object enters a trigger carrying an RMXVFX_CamZoomMoveTrigger, it sets the field of
 * view of the camera that the main camera's RMXVFX_CamFollow follows, and can point that camera's
 * RMXVFX_FollowGO at newPositionGO; the main camera then eases toward the new view. Leaving any
 * trigger resets the follow target but not the field of view.
 */
using UnityEngine;

public class RMXVFX_CamZoomMove : MonoBehaviour {
	public RMXVFX_CamFollow camFollow;
    public RMXVFX_FollowGO followGO;
    public bool useNewPosition = false;
    public GameObject newPositionGO;
    public float newFOV = 45.0f;
	public bool m_ready = true;

	// Use this for initialization
	void Start () {
        // Both references are looked up once here, replacing any set in the inspector.
        camFollow = Camera.main.GetComponent<RMXVFX_CamFollow>();
        if (camFollow != null)
        {
            followGO = camFollow.dummyCamera.GetComponent<RMXVFX_FollowGO>();
        }


		if(camFollow == null){
			m_ready = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider other)
    {
        RMXVFX_CamZoomMoveTrigger zoomMoveTrigger = null;
        if (m_ready && other != null)
        {
            zoomMoveTrigger = other.gameObject.GetComponent<RMXVFX_CamZoomMoveTrigger>();

            if (zoomMoveTrigger != null)
            {
                if (useNewPosition && newPositionGO != null)
                {
                    Debug.LogError("OnTriggerEnter " + this.gameObject.name);
                    followGO.goToFollow = newPositionGO;
                }
                camFollow.dummyCamera.fieldOfView = newFOV;
            }

        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (m_ready && followGO != null)
        {
            followGO.ResetToDefaultGoToFollow();
        }
    }
}
