/*
 * Passes a hide-spinner request to the on-screen VFX component and ignores it when none is
 * assigned.
 */
using UnityEngine;

public class SQ_OnScreenCatchEvents : MonoBehaviour 
{
	public SQ_HUD_OnScreenVFX uiOnScreenVFX;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}	
	public void HideLoadingSpinner()
	{
		if (uiOnScreenVFX == null)
		{
			return;
		}
		
		uiOnScreenVFX.HideLoadingSpinner();
	}
}
