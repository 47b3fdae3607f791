/*
 * Camera image effect that runs each rendered frame through the SCRN_Bend shader, passing the tint
 * color, bend amount, per-channel RGB offset, frequencies and zoom as material properties before
 * blitting source to destination. Awake looks the shader up by name, replacing any Inspector
 * value. Start disables the component when image effects or the shader are unsupported or missing,
 * and ExecuteInEditMode makes the effect apply in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
[AddComponentMenu ("BELREBEX Camera FX/Screen Bend")]
public class BELREBEX_SCRNFX_Bend : MonoBehaviour  {

	public	Shader 	shader;
	private Material 	m_Material;

	public	RMXGUI_HUD	hud;
	public Color addColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);	

	public  float 		bend = 3.25f;
	public	Vector4	 	rgbOffset = new Vector4 (0.005f, 0f,-0.005f, 0f);

	public	float 			frequency = 10f;
	public	float 			scanLineFrequency = 10f;
	public	float 			imageZoom = 1.05f;

	/// <summary>
	/// The material is built lazily on first use; HideAndDontSave keeps it out of the scene and out
	/// of saves, so OnDisable destroys it and the next access builds a new one.
	/// </summary>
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
	
	
	void Awake ()
	{		
		shader = Shader.Find("BELREBEX/Screen/SCRN_Bend");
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
		RenderDistortion(material, source, destination);
	}

	
	public void RenderDistortion (Material material, RenderTexture source, RenderTexture destination)
	{

			material.SetColor("_Color", addColor);
			
			material.SetFloat("_bend", bend);	
			material.SetVector("_rgbOffset", rgbOffset);	

			material.SetFloat("_Frequency", frequency);			
			material.SetFloat("_SLFrequency", scanLineFrequency);	
			material.SetFloat("_ImageZoom", imageZoom);	
			
			
			Graphics.Blit (source, destination, material);		
	}
	
	
}
