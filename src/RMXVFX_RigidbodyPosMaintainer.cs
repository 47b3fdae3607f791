using UnityEngine;

/// <summary>
/// Same locking as the transform version, but it works in world space and writes through the
/// Rigidbody.
/// </summary>
public class RMXVFX_RigidbodyPosMaintainer : MonoBehaviour {
	public enum UseAxis {X, Y, Z, XY, XZ, YZ, ALL};
	public UseAxis lockOnAxis = UseAxis.ALL;
	public Rigidbody rb;
	protected int frameCount;
	protected float nextUpdate;
	public Vector3 startPos = Vector3.zero;
	private Vector3 pos = Vector3.zero;
	public float updateRate = 1.0f; // how many times a second
	void Awake() {
		// This replaces any Rigidbody set in the Inspector. The object needs its own Rigidbody, or
		// the write in Update throws.
		rb = gameObject.GetComponent<Rigidbody>();
		// This is the world position, so the lock holds relative to the scene rather than to a
		// parent.
		startPos = transform.position;
	}
	void Update () {
		//continue to add as long as game is running
		frameCount++;
		
		//if the time is greater than the next update, update again
		if (Time.time > nextUpdate) {
			
			//add to next update
			nextUpdate = Time.time + (1f/updateRate);
			
			//not used in this case, but used for calculation of frame rate, you would reset frame count here
			frameCount = 0;
			
			// Position is read from the transform but written to the Rigidbody.
			pos = transform.position;
			
			if(  lockOnAxis == UseAxis.X )
				pos.x = startPos.x;
			if( lockOnAxis == UseAxis.Y )
				pos.y = startPos.y;
			if( lockOnAxis == UseAxis.Z )
				pos.z = startPos.z;
			
			if(  lockOnAxis == UseAxis.XY )
			{
				pos.x = startPos.x;
				pos.y = startPos.y;
			}
			if( lockOnAxis == UseAxis.XZ )
			{
				pos.x = startPos.x;
				pos.z = startPos.z;
			}
			if( lockOnAxis == UseAxis.YZ )
			{
				pos.y = startPos.y;
				pos.z = startPos.z;
			}
			if( lockOnAxis == UseAxis.ALL )
			{
				pos.x = startPos.x;
				pos.y = startPos.y;
				pos.z = startPos.z;
			}
			
			// for rigidbody
			rb.position = pos;
		}
	}
}
