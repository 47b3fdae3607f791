using UnityEngine;

public class RMXVFX_ColliderFX : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
		RMXVFX_FootstepFX footstepFX = null;
		if(other != null){
			// Plays the footstep effect of the object this one hits, only if that object has an
			// RMXVFX_FootstepFX.
			footstepFX = other.gameObject.GetComponent<RMXVFX_FootstepFX>();
			if(footstepFX != null){
				footstepFX.PlayFX();
			}
		}
    }
}
