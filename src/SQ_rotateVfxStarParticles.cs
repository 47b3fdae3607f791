using UnityEngine;

public class SQ_rotateVfxStarParticles : MonoBehaviour {

	public GameObject gameObject;
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns speed degrees per second about local Z; 90 gives a quarter turn.
		gameObject.transform.Rotate(new Vector3(0,0,1), Time.deltaTime * speed);
	}
}
