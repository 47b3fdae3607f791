using UnityEngine;

/// <summary>
/// Placeholder component; Start and Update currently do nothing.
/// </summary>
public class SQ_Platform : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
