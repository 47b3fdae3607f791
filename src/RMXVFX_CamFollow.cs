/*
 * Eases this object's position, rotation and camera field of view toward a target camera every
 * frame. SwitchCamera swaps the target, and the target present when Start ran is kept for
 * ResetToDefaultCamera.
 */
using UnityEngine;

public class RMXVFX_CamFollow : MonoBehaviour {
	private Camera m_camOnGameObject; 
	public Camera dummyCamera;

    private Camera defaultCamera;
	public float smooth = 5;
	public float smoothFOV = 2.5f;
	public bool m_ready = true;

	// Use this for initialization
	void Start () {
		m_camOnGameObject = this.gameObject.GetComponent<Camera>();

        if (dummyCamera != null)
        {
            defaultCamera = dummyCamera;
        }
		
		if(dummyCamera == null){
			m_ready = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(m_ready){
			// The blend factor is a share of the remaining gap per frame: at 60 fps with smooth 5
			// it is about 0.083, so roughly 8% of the distance closes each frame.
			transform.position = Vector3.Lerp(transform.position, dummyCamera.transform.position, Time.deltaTime * smooth);
			transform.rotation = Quaternion.Lerp(transform.rotation, dummyCamera.transform.rotation, Time.deltaTime * smooth);
			m_camOnGameObject.fieldOfView = Lerp(
				m_camOnGameObject.fieldOfView,
				dummyCamera.fieldOfView,
				(Time.deltaTime * smoothFOV)
			);
		}
	}
	
	public void SwitchCamera( Camera newDummyCamera, bool useOrthoGraphic = false ){
		if(newDummyCamera != null){
			dummyCamera = newDummyCamera;
			m_ready = true;
		} else {
			Debug.LogWarning("VFXCamFollow: Can not switch to null camera");
		}
		
		if(m_camOnGameObject != null && newDummyCamera != null){
			m_camOnGameObject.orthographic = useOrthoGraphic;
			if(useOrthoGraphic){
				m_camOnGameObject.orthographicSize = newDummyCamera.orthographicSize;
			}
		}

	}

    public void ResetToDefaultCamera()
    {
        // If no target existed at Start, the default is null and SwitchCamera only logs a warning.
        SwitchCamera(defaultCamera, false);
    }

	/// <summary>
	/// percent is not clamped: 1.5 from 40 to 60 gives 70.
	/// </summary>
	public float Lerp(float start, float end, float percent) {
		return (start + percent*(end - start));
	}
}
