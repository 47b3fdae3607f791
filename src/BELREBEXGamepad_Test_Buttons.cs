/*
 * Shows gamepad input on screen. Callers swap a button's material between upMat and downMat to
 * mark press and release. StickMove moves the left or right stick model away from its resting
 * position and prints the raw axis values. Start must run before StickMove, because it records
 * each stick's resting world position, which every later move is measured from.
 */
using UnityEngine;

public class BELREBEXGamepad_Test_Buttons : MonoBehaviour {


	public MeshRenderer button_A;
	public MeshRenderer button_B;
	public MeshRenderer button_X;
	public MeshRenderer button_Y;
	
	public MeshRenderer button_UP;
	public MeshRenderer button_DOWN;
	public MeshRenderer button_LEFT;
	public MeshRenderer button_RIGHT;
	
	public MeshRenderer button_L1;
	public MeshRenderer button_L2;
	
	public MeshRenderer button_R1;	
	public MeshRenderer button_R2;
	
	public MeshRenderer button_START;	
	public MeshRenderer button_BACK;
	
	public MeshRenderer analog_LS;
	public MeshRenderer analog_RS;	
	
	public Material upMat;
	public Material downMat;

	
	private GameObject m_stickGO;
	public TextMesh txt_LS_axis = null;
	public TextMesh txt_RS_axis = null;
	/// <summary>
	/// Resting world positions of the two stick models, captured once in Start; each move is
	/// computed from these, so offsets never build up from frame to frame.
	/// </summary>
	private Vector3 m_analog_LS_pos = Vector3.zero;
	private Vector3 m_analog_RS_pos = Vector3.zero;
	private Vector3 m_start_pos = Vector3.zero;
	private Vector3 m_pos = Vector3.zero;
	private Vector3 m_axisInput = Vector3.zero;
	public float smooth = 0.2f;

	// Use this for initialization
	void Start () {
	
		m_analog_LS_pos = analog_LS.gameObject.transform.position;
		m_analog_RS_pos = analog_RS.gameObject.transform.position;
		
		if(txt_LS_axis != null) {
			txt_LS_axis.text = string.Empty;
		}
		
		if(txt_RS_axis != null) {
			txt_RS_axis.text = string.Empty;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	
	public void ButtonRelease(MeshRenderer mr) {
	
		mr.material = upMat;
	}
	
	public void ButtonPushDown(MeshRenderer mr) {
	
		mr.material = downMat;
	}
	
	
	
	public void StickMove(Vector2 axisInput, bool leftStick = true) {

		if(leftStick) {
			if(txt_LS_axis != null) {
				txt_LS_axis.text = "X "+axisInput.x+"\nY "+axisInput.y;
			}
		} else {
			if(txt_RS_axis != null) {
				txt_RS_axis.text = "X "+axisInput.x+"\nY "+axisInput.y;
			}			
		}

		m_stickGO = analog_LS.gameObject;
		m_start_pos = m_analog_LS_pos;

		if(!leftStick) {
		
			m_stickGO = analog_RS.gameObject;
			m_start_pos = m_analog_RS_pos;
		}
		
		
		// X is negated while Y is not, so positive horizontal input moves the model toward
		// negative world X; with smooth 0.2 and input (1, 0.5) from a rest of (0, 0, 0), the model
		// lands at (-0.2, 0.1, 0).
		m_axisInput.x = -(axisInput.x*smooth) + m_start_pos.x;
		m_axisInput.y = (axisInput.y*smooth) + m_start_pos.y;
		m_axisInput.z = m_start_pos.z;
		
		m_pos.x = m_axisInput.x;
		m_pos.y = m_axisInput.y;
		m_pos.z = m_axisInput.z;
		
		m_stickGO.transform.position = m_pos;
		
	}
}
