/*
 * Each frame turns the object toward the main camera, adds a fixed rotation offset, and then keeps
 * only the Euler angles chosen by lockOnAxis, setting the rest to zero. With no main camera, the
 * transform is left unchanged.
 */
using UnityEngine;

public class RMXVFX_ObjLookAtCam : MonoBehaviour {
	
	public enum LockAxis {None, X, Y, Z, XY, YZ};
	public LockAxis lockOnAxis;
	public Vector3 lookAtAxis = Vector3.up;
	public Vector3 rotationOffset = new Vector3(0, 0, 0);
	private Vector3 m_newRotation = new Vector3(0, 0, 0);
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main != null)
		{
			// lookAtAxis is used as the up hint for LookAt.
			transform.LookAt(Camera.main.transform, lookAtAxis);
			// The offset is applied in local space, in degrees, after the object faces the camera.
			transform.Rotate(rotationOffset.x, rotationOffset.y, rotationOffset.z);
			
			if(lockOnAxis == LockAxis.None)
			{
				m_newRotation.x = transform.eulerAngles.x;
				m_newRotation.y = transform.eulerAngles.y;
				m_newRotation.z = transform.eulerAngles.z;
			}
			if(lockOnAxis == LockAxis.X)
			{
				m_newRotation.x = transform.eulerAngles.x;
				m_newRotation.y = 0;
				m_newRotation.z = 0;
			}
			// With Y locked only the yaw survives, so the object turns about the vertical axis and
			// does not tilt toward the camera's height.
			if(lockOnAxis == LockAxis.Y)
			{
				m_newRotation.x = 0;
				m_newRotation.y = transform.eulerAngles.y;
				m_newRotation.z = 0;
			}
			if(lockOnAxis == LockAxis.Z)
			{
				m_newRotation.x = 0;
				m_newRotation.y = 0;
				m_newRotation.z = transform.eulerAngles.z;
			}
			if(lockOnAxis == LockAxis.XY)
			{
				m_newRotation.x = transform.eulerAngles.x;
				m_newRotation.y = transform.eulerAngles.y;
				m_newRotation.z = 0;
			}
			if(lockOnAxis == LockAxis.YZ)
			{
				m_newRotation.x = 0;
				m_newRotation.y = transform.eulerAngles.y;
				m_newRotation.z = transform.eulerAngles.z;
			}
			
			
			
			// eulerAngles reads back values in the 0 to 360 range, and the components that are not
			// kept are set to zero.
			transform.eulerAngles = m_newRotation;
		}
		
	}
}
