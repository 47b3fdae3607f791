/*
 * Draws an overlay texture on the camera image through the assigned shader, sending a squared
 * threshold, a scaled offset and the texture to the material every frame. The shader must be set
 * in the Inspector. Start disables the component when the shader is missing or unsupported, or
 * when image effects are unavailable.
 */
using UnityEngine;

[AddComponentMenu ("BELREBEX Camera FX/Screen Overlay RGB")]
[RequireComponent (typeof(Camera))]
public class BELREBEX_SCRNFX_Overlay : MonoBehaviour  {

	public	Shader 	shader;

	private Material 	m_Material;
	public Color glowTint = new Color(1.0f, 1.0f, 1.0f, 0.0f);

	public	Texture overlayTxr;
	
	public	float 			threshold = 0.2f;
	private	Vector2 		m_offset;
	public	Vector2 		offset = new Vector2(0.2f, 0.2f);
	
	protected Material material {
		get
		{
			if (m_Material == null)
			{
				m_Material = new Material(shader);		
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}		
			return m_Material;
		}
	}	
	
	protected void OnDisable() {
		if( m_Material ) {
			DestroyImmediate( m_Material );
		}
	}
	
	void Start ()
	{
		if(!SystemInfo.supportsImageEffects) 
		{
			enabled = false;
			return;
		}
		
		if(!shader)
		{			
			Debug.Log("No shader assigned! Disabling Effect.");
			enabled = false;
			return;
		}
		
		if (!material.shader.isSupported)
		{
			enabled = false;
		}
		
		if (!shader || !shader.isSupported)
		{
			enabled = false;
		}
			
	}
	
	
	void Update()
	{

	}	
	
	
	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)	
	{			
		RenderDistortion(material, source, destination, threshold);
	}
	
	public void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float thresh)
	{

			// Offsets are scaled by 0.0001, so the default 0.2 reaches the shader as 0.00002.
			m_offset.x = offset.x * 0.0001f;
			m_offset.y = offset.y * 0.0001f;

			// The shader receives the threshold squared, so 0.2 becomes 0.04.
			material.SetFloat("_Treshold", threshold * threshold);
			material.SetVector("_Offset", m_offset);
			material.SetTexture("_OverlayTex", overlayTxr);
		
			Graphics.Blit (source, destination, material);		
	}
	
	
}
