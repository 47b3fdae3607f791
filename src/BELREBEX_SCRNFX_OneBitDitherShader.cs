/*
 * Turns the camera image into two colors with an ordered dither. Each frame it sends the dither
 * texture and scale, contrast, brightness and both output colors to the material, then blits
 * through it. The shader comes only from the Inspector; with none assigned, no blit happens.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]

public class BELREBEX_SCRNFX_OneBitDitherShader : MonoBehaviour  {

	public	Shader 	shader;
	public  Texture ditherTexture;
	
	private Material 	_material;

	[Range(-3.0f, 20.0f)]
	public float contrast = 0.0f;
	[Range(-200.0f, 200.0f)]
	public float brightness = 0.0f;
	
	public Color whiteColor = Color.white;
	public Color blackColor = Color.black;	
	
	[Range(0.0f, 100.0f)]
	public float ditherScale = 0.4f;
	
	/// <summary>
	/// The material is built lazily and destroyed in OnDisable, so it is recreated after the
	/// component is enabled again.
	/// </summary>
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
	
	
	void OnRenderImage (RenderTexture source, RenderTexture destination)	
	{		
		if (shader == null)
		{
			return;
		}		
		
		Material mat = material;
		
		mat.SetTexture("_DitherTex", ditherTexture);
		mat.SetFloat("_DitherScale", ditherScale);
		
		mat.SetFloat("_Contrast", contrast);
		mat.SetFloat("_Br", brightness);
		
		mat.SetColor("_WhiteColor", whiteColor);
		mat.SetColor("_BlackColor", blackColor);

		Graphics.Blit (source, destination, mat);
		
	}
	
	
	void OnDisable() {
		if( _material ) {
			DestroyImmediate( _material );
		}
	}	
	
}
