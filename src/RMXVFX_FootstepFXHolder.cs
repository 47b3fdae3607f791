/*
 * A trigger volume that, on entry, hands its effect prefab, collision type and clip to any
 * RMXVFX_FootstepFX on the entering collider, and plays that footstep's effect on exit.
 */
using UnityEngine;

public class RMXVFX_FootstepFXHolder : MonoBehaviour 
{
	public GameObject fx_footStep;
	public AudioClip audClip;
	public RMXDATA_CollisionFXType collisionType;
		
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other != null)
		{
			RMXVFX_FootstepFX belrebexVFXFootstepFX = other.GetComponent<RMXVFX_FootstepFX>();
			if(belrebexVFXFootstepFX != null)
			{
				// Only feet not yet set up are configured, so once a foot is set up, entering
				// other holders does not change its configuration.
				if(belrebexVFXFootstepFX.isSetup == false)
				{
					belrebexVFXFootstepFX.SetupFX(fx_footStep, collisionType, audClip);
				}
			}						
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other != null)
		{			
			RMXVFX_FootstepFX belrebexVFXFootstepFX = other.GetComponent<RMXVFX_FootstepFX>();
			if(belrebexVFXFootstepFX != null)
			{
				belrebexVFXFootstepFX.PlayFX();
			}
		}
	}
}
