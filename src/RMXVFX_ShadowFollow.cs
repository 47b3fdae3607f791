/*
 * Moves this object to track goToFollow plus offsetPos on the chosen axes, while pinning its
 * height to the average of two foot objects or blending that average with the target's height.
 * Start turns tracking on only when a target and both feet are set, and remembers the first target
 * so ResetToDefaultGoToFollow can restore it later.
 */
using UnityEngine;

public class RMXVFX_ShadowFollow : MonoBehaviour {
	public enum LockAxis {
		None,
		X,
		Y,
		Z,
		XY,
		YZ,
	}
	public GameObject goToFollow;
	private GameObject defaultGoToFollow;
	public LockAxis lockOnAxis;
	public Vector3 m_pos;
	public Vector3 offsetPos;
	public GameObject footL;
	public GameObject footR;
	public float heightAvg;
	public bool m_ready = false;
	// Use this for initialization
	void Start () 
	{
		if( goToFollow != null )
		{
			defaultGoToFollow = goToFollow;
			m_ready = true;
		}
		if( footL == null )
		{
			m_ready = false;
		}
		if( footR == null )
		{
			m_ready = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( m_ready )
		{
			m_pos = transform.position;
			// Mean foot height, e.g. feet at 0.2 and 0.6 give 0.4.
			heightAvg = footL.transform.position.y + footR.transform.position.y;
			heightAvg *= 0.5f;

			if( lockOnAxis == LockAxis.None )
			{
				m_pos.x = goToFollow.transform.position.x + offsetPos.x;
				m_pos.y = goToFollow.transform.position.y + offsetPos.y;
				m_pos.z = goToFollow.transform.position.z + offsetPos.z;
			}
			
			if( lockOnAxis == LockAxis.X )
			{
				m_pos.x = goToFollow.transform.position.x + offsetPos.x;
				m_pos.y = heightAvg;
			}
			if( lockOnAxis == LockAxis.Y )
			{
				// Y modes take the midpoint of foot average and target height: average 0.4 and
				// target 1.0 give 0.7 before offsetPos.y is added.
				m_pos.y = (heightAvg + goToFollow.transform.position.y)*0.5f + offsetPos.y;
			}
			if( lockOnAxis == LockAxis.Z )
			{
				m_pos.y = heightAvg;
				m_pos.z = goToFollow.transform.position.z + offsetPos.z;
			}
			
			if( lockOnAxis == LockAxis.XY )
			{
				m_pos.x = goToFollow.transform.position.x + offsetPos.x;
				m_pos.y = (heightAvg + goToFollow.transform.position.y)*0.5f + offsetPos.y;
			}
			if( lockOnAxis == LockAxis.YZ )
			{
				m_pos.y = (heightAvg + goToFollow.transform.position.y)*0.5f + offsetPos.y;
				m_pos.z = goToFollow.transform.position.z + offsetPos.z;
			}
			
			transform.position = m_pos;
		}
		
	}
	
	public void ResetToDefaultGoToFollow()
	{
		goToFollow = defaultGoToFollow;
	}
}
