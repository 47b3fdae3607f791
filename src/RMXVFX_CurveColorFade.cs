using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so this component has no per-frame behaviour.
/// </summary>
public class RMXVFX_CurveColorFade : MonoBehaviour 
{
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
