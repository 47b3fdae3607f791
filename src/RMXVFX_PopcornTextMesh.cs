/*
 * Shows a floating 3D TextMesh that eases toward a point yOffset above where it was spawned,
 * fading out as it goes. Initialize sets the text, color and target point, and it marks the object
 * ready only when a text mesh, a camera and a target were all given. Each Update then moves the
 * text mesh a fraction (smoothing) of the remaining distance, lowers the alpha by the same
 * fraction, and, if lookAtCam is set, turns the text toward the camera. Once lifetime has passed
 * since Awake, the alpha goes to zero, every child renderer is hidden, the parent is optionally
 * deactivated, and updates stop. The object itself is not destroyed.
 */
using UnityEngine;

public class RMXVFX_PopcornTextMesh : MonoBehaviour 
{
	public Vector3 m_pos;
	public Vector3 m_nextNode;
	public Color m_nextColor;
	
	public float lifetime = 1f;
	public float smoothing = .05f;
	public float offset = 1;
	
    public bool lookAtCam = true;
    private float m_creationTime;

    private string m_textValue;
    private TextMesh m_textMsh;
    private Transform m_target;
    private Camera m_targetCamera;
	
	public bool hideParent;
	private bool m_othersHidden = false;
	private bool m_ready = false;
	
	void Awake()
	{
		m_pos = Vector3.zero;
		m_nextNode = Vector3.zero;
        // Lifetime is timed from Awake, not from Initialize.
        m_creationTime = Time.time;
		
		if (m_othersHidden == false)
		{
			m_othersHidden = false;
		}
	}

    public void Initialize(Transform t, Camera c, string text, TextMesh tm, Color col, float yOffset) 
	{
        Renderer r = t.GetComponentInChildren<MeshRenderer>();
		m_textMsh = tm;
		offset = yOffset;
		m_pos.x = transform.position.x;
		m_pos.y = transform.position.y;
		m_pos.z = transform.position.z;
		
		m_nextNode.x = transform.position.x;
		// The end point is offset world units above the spawn position.
		m_nextNode.y = transform.position.y + offset;
		m_nextNode.z = transform.position.z;
		
		if (m_textMsh != null)
		{
			if (r != null) 
			{
				this.m_target = r.transform;
			} 
			else 
			{
				this.m_target = t;
			}
	
			this.m_targetCamera = c;
			this.m_textValue = text;
			
			m_textMsh.text = m_textValue;
			m_textMsh.color = col;
			
			// Alpha is not copied here. Update sets it from the text mesh's current alpha.
			m_nextColor.r = col.r;
			m_nextColor.g = col.g;
			m_nextColor.b = col.b;
			if (m_targetCamera != null && m_target != null)
			{
				m_ready = true;		
			}
		}
    }

    void Update() {
		if (m_ready == true)
		{
	        if (Time.time - this.m_creationTime > this.lifetime) 
			{
	            // Clearing m_ready stops all further work in Update.
	            m_ready = false;
				m_nextColor.a = 0.0f;
				m_textMsh.color = m_nextColor;
				HideAll();
				m_ready = false;
	        } 
			else 
			{
		        m_pos.x = transform.position.x;
		        m_pos.y = transform.position.y;
		        m_pos.z = transform.position.z;
		        // Starts each step from this object's position, not the text mesh's. With
		        // smoothing 0.05 and offset 1, the first step moves 0.05 and the next 0.0475. The
		        // motion depends on frame rate.
		        m_pos = Vector3.Lerp(m_pos, m_nextNode, smoothing);
		        m_textMsh.gameObject.transform.position = m_pos;
			
				// The alpha falls by 5 percent of its current value each frame: 1, 0.95, 0.9025.
				m_nextColor.a = m_textMsh.color.a + smoothing* (0.0f - m_textMsh.color.a);
				m_textMsh.color = m_nextColor;
				
				if (lookAtCam == true)
				{
					m_textMsh.gameObject.transform.LookAt(m_targetCamera.transform, Vector3.up);
					// Turns the text 180 degrees about its own y axis after LookAt, so that the
					// text is not seen mirrored from the camera.
					m_textMsh.gameObject.transform.Rotate(0, 180, 0);
				}
			}
		}
    }
	
	public void ShowAll()
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer rnd in renderers)
		{
			rnd.enabled = true;
		}
		
		m_othersHidden = false;
	}
	
	public void HideAll()
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer rnd in renderers)
		{
			rnd.enabled = false;
		}
		
		m_othersHidden = true;
		
		if(hideParent == true)
		{
			if (gameObject.transform.parent != null)
			{
				// Deactivating the parent also deactivates this object.
				gameObject.transform.parent.gameObject.SetActive(false);
			}
		}
	}
	
	public void HideOthers()
	{
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer rnd in renderers)
		{
		
			rnd.enabled = false;
			
			// The text mesh's own renderer is switched back on, so only the other renderers stay
			// hidden.
			if(rnd.gameObject == m_textMsh.gameObject)
			{
				rnd.enabled = true;
			}
		}
		
		m_othersHidden = true;
	}
}
