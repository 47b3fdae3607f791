using UnityEngine;

public class RMXVFX_RotateSelf : MonoBehaviour {
	public float speedX = 0.01f;
	public float speedY = 0.01f;
	public float speedZ = 0.01f;
	public Space relativeTo = Space.Self;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// These values are degrees per frame, not per second, so spin speed changes with frame
		// rate.
		transform.Rotate(speedX, speedY, speedZ, relativeTo);
	}
}
