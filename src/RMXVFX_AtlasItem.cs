/*
 * Shows one fixed atlas frame, using the same offset and scale rule as RMXVFX_Atlas.RenderFrame.
 * The frame comes from inspector values, from RMXVFX_Atlas.SetAtlasItem or from LoadFrame, and
 * each of these ends by calling RenderFrame.
 */
using UnityEngine;

public class RMXVFX_AtlasItem : MonoBehaviour
{
	public Material m_material;
	public int materialIndex = 0;
	public bool m_scaleToAspect = false;
	public bool m_flipScale = false;
	public string label = string.Empty;
	
	public Vector2 startUV = Vector2.zero;
	public Vector2 dimenUV = Vector2.one;
	private Vector2 texCoord = new Vector2(1,1);
	private Vector2 texScale = new Vector2(1,1);
	
	public Vector3 startScale = Vector3.one;
	private Vector3 sca = Vector3.one;

	// Use this for initialization
	void Start () {
		if(GetComponent<Renderer>() != null){
			// A material instance keeps this item's UV changes off other renderers that share the
			// material.
			m_material = GetComponent<Renderer>().material;
		}
		startScale = this.transform.localScale;

		RenderFrame();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//--------------------------
	//Atlas Item Helpers
	//--------------------------
	public Vector2 AtlasPixelToUV( Vector2 viewPoint, Vector2 atlasSize )
	{
		Vector2 resultPixPos = Vector2.zero;
		float u = (1.0f/atlasSize.x) * viewPoint.x;
		// v is measured from the top edge: pixel y 64 in a 256-high atlas gives 0.75.
		float v = (1.0f/atlasSize.y) * (atlasSize.y-viewPoint.y);

		resultPixPos.x = u;
		resultPixPos.y = v;
		
		return resultPixPos;
	}
	
	public void RenderFrame(){
		texCoord.x = startUV.x;
		// The texture offset is the bottom-left corner, so it moves from the frame's top edge down
		// by its height.
		texCoord.y = startUV.y - dimenUV.y;
		texScale.x = dimenUV.x;
		texScale.y = dimenUV.y;
		
		m_material.mainTextureOffset = texCoord;
		m_material.mainTextureScale = texScale;
		
		if(m_scaleToAspect){
			if(!m_flipScale){
				sca.x = startScale.x * texScale.x;
				sca.y = startScale.y * texScale.y;
			} else {
				sca.x = startScale.x * texScale.y;
				sca.y = startScale.y * texScale.x;
			}
			sca.z = startScale.z;
			
			transform.localScale = sca;
		}
	}

	/**
	 * Load the atlas from the current frame. 
	 * 
	 **/
	public void LoadFrame( RMXVFX_Atlas atlas ){

		// Copies the atlas's current frame index, which during playback is one step ahead of the
		// frame the atlas last rendered.
		startUV.x = atlas.startUVs[atlas.m_currentFrame].x;
		startUV.y = atlas.startUVs[atlas.m_currentFrame].y;

		dimenUV.x = atlas.dimenUVs[atlas.m_currentFrame].x;
		dimenUV.y = atlas.dimenUVs[atlas.m_currentFrame].y;

		label = atlas.labels[atlas.m_currentFrame];

		RenderFrame();
	}
}
