/*
 * Pulses this object's local scale along a sine wave, on one axis or uniformly on all three,
 * keeping the other axes unchanged.
 */
using UnityEngine;

public class RMXVFX_SineScale : MonoBehaviour {
	public enum UseAxis {X, Y, Z, ALL};
	public UseAxis lockOnAxis = UseAxis.ALL;
	private float sinTimer;
	public bool useLocalScaleAsOffset;
	public float sinFrequency = 5.0f;
	public float sinAmplitude = 0.25f;
	public float sinOffset = 1.0f;

	// Use this for initialization
	void Start () {
		if( useLocalScaleAsOffset )
		{
			if(  lockOnAxis == UseAxis.X )
				sinOffset = transform.localScale.x;
			if( lockOnAxis == UseAxis.Y )
				sinOffset = transform.localScale.y;
			if( lockOnAxis == UseAxis.Z )
				sinOffset = transform.localScale.z;
			// For ALL, the Y scale serves as the common center, so a non-uniform starting scale
			// becomes uniform once Update runs.
			if( lockOnAxis == UseAxis.ALL )
				sinOffset = transform.localScale.y;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		float result;
		Vector3 base_Scale_Set;
		Vector3 scaleCached = transform.localScale;
		base_Scale_Set = new Vector3( scaleCached.x,transform.localScale.y, transform.localScale.z);
		
		sinTimer += Time.deltaTime * sinFrequency;
		// With the defaults the scale swings between 0.75 and 1.25 and completes a cycle about
		// every 1.26 seconds.
		result = Mathf.Sin( sinTimer ) * sinAmplitude + sinOffset;
		
		if(  lockOnAxis == UseAxis.X )
			base_Scale_Set.x = result;
		if( lockOnAxis == UseAxis.Y )
			base_Scale_Set.y = result;
		if( lockOnAxis == UseAxis.Z )
			base_Scale_Set.z = result;
		if( lockOnAxis == UseAxis.ALL )
		{
			base_Scale_Set.x = result;
			base_Scale_Set.y = result;
			base_Scale_Set.z = result;
		}
		
		transform.localScale = base_Scale_Set;
	}
}
