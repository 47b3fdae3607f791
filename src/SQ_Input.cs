/*
 * Placeholder component: Start and Update are empty and the functionality region declares no
 * members, so it adds no behaviour.
 */
using UnityEngine;

public class SQ_Input : MonoBehaviour 
{
	#region STANDARD_UNITY_FUNCS -------------------------------- //
	void Start () {
	
	}


	void Update () {
	
	}
	#endregion ------------------------------------------------ //


	#region FUNCTIONALITY --------------------------------------//

	#endregion ------------------------------------------------ //
}
