/*
 * Pixelates the camera image. Each frame it copies the source into a temporary texture that is
 * resDropX by resDropY times smaller, using point filtering, then stretches that back over the
 * destination. Awake replaces the shader with the built-in blit-copy shader, and Start disables
 * the effect when it is unsupported.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu ("BELREBEX Camera FX/Screen Half Resolution")]
public class BELREBEX_SCRNFX_Half : MonoBehaviour  {

	public	Shader 	shader;

	private Material 	m_Material;

	public	int 			resDropX = 4;
	public	int 			resDropY = 4;
	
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
		shader = Shader.Find("Hidden/BlitCopy");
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

		// Integer division sets the size, so a 1920x1080 source with drops of 4 gives 480x270;
		// both drop values must be nonzero. The texture is released after the final blit so the
		// pool can reuse it.
		RenderTexture cur = RenderTexture.GetTemporary (source.width / resDropX, source.height / resDropY, 24);
		cur.filterMode = FilterMode.Point;
			
		DownSampleImg (source, cur);

		Graphics.Blit(cur, destination);

		RenderTexture.ReleaseTemporary (cur); 
	}

	
	private void DownSampleImg (RenderTexture source, RenderTexture dest)
	{

		Graphics.Blit (source, dest, material);
	 
	}
		
}
