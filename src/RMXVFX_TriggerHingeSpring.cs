/*
 * On any trigger entry, turns on the hinge's spring and sets its target angle to
 * maxTargetPosition. Because hinge.spring returns a JointSpring struct by value, the changed copy
 * is assigned back to take effect.
 */
using UnityEngine;

public class RMXVFX_TriggerHingeSpring : MonoBehaviour {
	public HingeJoint hinge;
	public JointSpring jSpring;
	public float maxSpring = 100f;
	public float maxTargetPosition = 100f;

	// Use this for initialization
	void Start () 
	{
		jSpring = hinge.spring;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if( hinge != null )
		{
			hinge.useSpring = true;
			jSpring = hinge.spring;
			jSpring.targetPosition = maxTargetPosition;
			hinge.spring = jSpring;
		}
	}
}
