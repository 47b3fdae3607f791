/*
 * Starts inert. The first trigger entry plays the impact effect and clears isDead, after which
 * Update adds an impulse of direction times BounceMultiplier to the attached Rigidbody on every
 * frame.
 */
using UnityEngine;

public class RMXVFX_TriggerForceMove : MonoBehaviour {
	public Vector3 direction = Vector3.up;
	public ParticleSystem fx_impact;
	public bool isDead = true;
	public float BounceMultiplier = 4.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if( !isDead )
		{
			GetComponent<Rigidbody>().AddForce( direction * BounceMultiplier, ForceMode.Impulse);
		}
	}
	
	void OnTriggerEnter( Collider other)
	{
		if( isDead )
		{
			PlayFXparticle();
			isDead = false;
		}
	}
	
	public void PlayFXparticle()
	{
		if (fx_impact != null)
		{
			fx_impact.Play();
		}
	}
}
