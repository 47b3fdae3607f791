/*
 * Each frame, moves this object to goToFollow's position plus offsetPos on the axes chosen by
 * lockOnAxis, leaving the other axes unchanged. Following starts only if a target was assigned by
 * Start, which also keeps that target for ResetToDefaultGoToFollow.
 */
using UnityEngine;

public class RMXVFX_FollowGO : MonoBehaviour 
{
    public enum LockAxis { None, X, Y, Z, XY, YZ };
	public LockAxis lockOnAxis = LockAxis.None;
	public GameObject goToFollow;
	private GameObject defaultGoToFollow;
	public Vector3 m_pos;
	public Vector3 offsetPos;
	public bool m_ready = false;
	
	void Start () 
	{
		if(goToFollow != null)
		{
			defaultGoToFollow = goToFollow;
			m_ready = true;
		}
	}
	
	void Update () 
	{		
		if(m_ready)
		{
			m_pos = transform.position;
			
			// None copies all three axes. With XY, target (5,2,9), offset (1,0,0) and own z 3, the
			// result is (6,2,3).
			if(lockOnAxis == LockAxis.None)
			{
				m_pos.x = goToFollow.transform.position.x + offsetPos.x;
				m_pos.y = goToFollow.transform.position.y + offsetPos.y;
				m_pos.z = goToFollow.transform.position.z + offsetPos.z;
			}
			
			if(lockOnAxis == LockAxis.X)
			{
				m_pos.x = goToFollow.transform.position.x + offsetPos.x;
			}
	
			if(lockOnAxis == LockAxis.Y)
			{
				m_pos.y = goToFollow.transform.position.y + offsetPos.y;
			}
	
			if(lockOnAxis == LockAxis.Z)
			{
				m_pos.z = goToFollow.transform.position.z + offsetPos.z;
			}
			
			if(lockOnAxis == LockAxis.XY)
			{
				m_pos.x = goToFollow.transform.position.x + offsetPos.x;
				m_pos.y = goToFollow.transform.position.y + offsetPos.y;
			}
	
			if(lockOnAxis == LockAxis.YZ)
			{
				m_pos.y = goToFollow.transform.position.y + offsetPos.y;
				m_pos.z = goToFollow.transform.position.z + offsetPos.z;
			}

			
			transform.position = m_pos; 	
					
		}
	}	
	
	public void ResetToDefaultGoToFollow()
	{
		// Restores the target held at Start, which stays null if none was assigned then.
		goToFollow = defaultGoToFollow;		
	}
}
