/*
 * Moves this object at a constant per-second velocity along its own local axes and snaps it back
 * to its starting world position once it drifts farther than travelDist, giving a looping slide.
 */
using UnityEngine;

public class RMXVFX_Translate : MonoBehaviour {
	public float distFromStart;
	public float travelDist = 100f;
	public Vector3 speed = Vector3.zero;
	public Vector3 startPos = Vector3.zero;

	// Use this for initialization
	void Start () {
		startPos.x = transform.position.x;
		startPos.y = transform.position.y;
		startPos.z = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float speedXSet = speed.x * Time.deltaTime;
		float speedYSet = speed.y * Time.deltaTime;
		float speedZSet = speed.z * Time.deltaTime;
		transform.Translate(speedXSet,speedYSet,speedZSet,Space.Self);
		distFromStart = Vector3.Distance(startPos,transform.position);
		if( distFromStart > travelDist )
		{
			// Translating by the world-space difference lands exactly on startPos.
			transform.Translate(startPos.x - transform.position.x,startPos.y - transform.position.y,startPos.z - transform.position.z,Space.World);
		}
	}
}
