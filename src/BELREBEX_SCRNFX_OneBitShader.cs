/*
 * Renders the camera image through the SCRN_OneBit shader, pushing the Inspector contrast and
 * brightness to the material each frame. Awake fetches the shader by name, and if that lookup
 * fails OnRenderImage returns without blitting.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
[AddComponentMenu ("BELREBEX Camera FX/OneBitShader")]

public class BELREBEX_SCRNFX_OneBitShader : MonoBehaviour  {

	public	Shader 	shader;

	private Material 	_material;

	[Range(-3.0f, 20.0f)]
	public float contrast = 0.0f;
	[Range(-200.0f, 200.0f)]
	public float brightness = 0.0f;
	
	protected Material material {
		get
		{
			if (_material == null)
			{
				_material = new Material(shader);		
				_material.hideFlags = HideFlags.HideAndDontSave;
			}		
			return _material;
		}
	}	
	
	
	void Awake ()
	{		
		shader = Shader.Find("BELREBEX/Screen/SCRN_OneBit");
	}	
	
	
	void OnRenderImage (RenderTexture source, RenderTexture destination)	
	{		
		if (shader == null)
		{
			return;
		}		
		
		// Reading the property once here creates the material on the first rendered frame.
		Material mat = material;
		mat.SetFloat("_Contrast", contrast);
		mat.SetFloat("_Br", brightness);

		Graphics.Blit (source, destination, mat);
		
	}
	
	
	void OnDisable() {
		if( _material ) {
			DestroyImmediate( _material );
		}
	}	
	
}
