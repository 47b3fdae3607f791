/*
 * Turns this object and each active descendant to face the main camera every frame, keeping only
 * the yaw so they stay upright. Descendants whose names contain "grp_" are swapped in Start for a
 * hidden, inactive cube made in Awake, so their rotation lands on that cube instead.
 */
using UnityEngine;

public class RMXVFX_2DChildrenLookAtCam : MonoBehaviour
{
	private Camera m_mainCam; 
	public Vector3 offset = new Vector3( 0.0f, 0.0f, 0.0f );
	
	private Transform[] transformChildren;
	private Vector3 m_newRotation = new Vector3(0.0f, 0.0f, 0.0f);
	
	private GameObject voidTrans;
	

	void Awake (){
		m_mainCam = Camera.main;
		
		voidTrans = GameObject.CreatePrimitive(PrimitiveType.Cube); 
        voidTrans.name = "_void_transform";
		voidTrans.GetComponent<Renderer>().enabled = false;
		voidTrans.SetActive(false);
		voidTrans.transform.parent = this.transform;
	}
	
	// Use this for initialization
	void Start () {
		transformChildren = this.gameObject.GetComponentsInChildren<Transform>();
		for(var i = 0; i < transformChildren.Length; i++){
			if(transformChildren[i].name.Contains("grp_") ){
				// The list from GetComponentsInChildren also holds this object's own transform, so
				// it turns too; replaced entries all point at the one cube.
				transformChildren.SetValue(voidTrans.transform, i);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
        if(Camera.main){
			m_mainCam = Camera.main;
			for(var i = 0; i < transformChildren.Length; i++){
				transformChildren[i].LookAt( m_mainCam.transform, Vector3.up );
				transformChildren[i].Rotate( offset.x, offset.y, offset.z );
				
				m_newRotation.x = 0.0f;
				m_newRotation.y = transformChildren[i].eulerAngles.y;
				m_newRotation.z = 0.0f;
				transformChildren[i].eulerAngles = m_newRotation;
			}				
		}
	}
}
