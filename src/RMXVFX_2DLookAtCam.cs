/*
 * Makes this object face the main camera each frame, applies an extra rotation offset, then drops
 * pitch and roll so only the yaw remains; nothing happens while no camera is tagged main.
 */
using UnityEngine;

public class RMXVFX_2DLookAtCam : MonoBehaviour
{
	public Vector3 offset = new Vector3( 0.0f, 0.0f, 0.0f );  
	private Vector3 m_newRotation = new Vector3(0.0f, 0.0f, 0.0f);

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(Camera.main != null){
			transform.LookAt(Camera.main.transform, Vector3.up);
			transform.Rotate( offset.x, offset.y, offset.z );
			
			m_newRotation.x = 0.0f;
			m_newRotation.y = transform.eulerAngles.y;
			m_newRotation.z = 0.0f;
			transform.eulerAngles = m_newRotation;
		}

	}
}
