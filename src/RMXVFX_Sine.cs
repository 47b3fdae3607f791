/*
 * Oscillates one world-space axis of this object along a sine wave each frame, leaving the other
 * two axes where they are.
 */
using UnityEngine;

public class RMXVFX_Sine : MonoBehaviour {
	public enum UseAxis {X, Y, Z};
	public UseAxis lockOnAxis = UseAxis.Y;
	private float sinTimer;
	public bool usePosAsOffset;
	public float sinFrequency = 10.0f;
	public float sinAmplitude = 0.5f;
	public float sinOffset = 2.0f;

	// Use this for initialization
	void Start () {
		// When enabled, the wave centers on the object's starting coordinate on the chosen axis
		// instead of the serialized sinOffset.
		if( usePosAsOffset )
		{
			if(  lockOnAxis == UseAxis.X )
				sinOffset = transform.position.x;
			if( lockOnAxis == UseAxis.Y )
				sinOffset = transform.position.y;
			if( lockOnAxis == UseAxis.Z )
				sinOffset = transform.position.z;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		float result;
		Vector3 base_Pos_Set;
		
		Vector3 posCached = transform.position;
		base_Pos_Set = new Vector3( posCached.x,transform.position.y, transform.position.z);
		
		sinTimer += Time.deltaTime * sinFrequency;
		// Phase advances by deltaTime times sinFrequency, so with the defaults the value swings
		// between 1.5 and 2.5.
		result = Mathf.Sin( sinTimer ) * sinAmplitude + sinOffset;
		
		if( lockOnAxis == UseAxis.X )
			base_Pos_Set.x = result;
		if( lockOnAxis == UseAxis.Y )
			base_Pos_Set.y = result;
		if( lockOnAxis == UseAxis.Z )
			base_Pos_Set.z = result;
		
		transform.position = base_Pos_Set;
	}
}
