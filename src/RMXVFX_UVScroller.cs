/*
 * Scrolls the main texture offset of one of this renderer's materials at scrollSpeed units per
 * second, wrapping each coordinate between -1 and 1.
 */
using UnityEngine;

public class RMXVFX_UVScroller : MonoBehaviour {
	public int materialIndex = 0;
	public Vector2 scrollSpeed = new Vector2(0.1f,0.1f);
	public Material materialInst;
	private Vector2 texCoord;

	// Use this for initialization
	void Start () 
	{
		texCoord = Vector2.zero;
		materialInst = GetComponent<Renderer>().materials[ materialIndex ];
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		texCoord.x += scrollSpeed.x * Time.deltaTime;
		texCoord.y += scrollSpeed.y * Time.deltaTime;
		
		// Crossing 1 resets to -1, so an offset of 1.02 becomes -1.0 and the 0.02 overshoot is
		// dropped.
		if( texCoord.x > 1.0f )
		{
			texCoord.x = -1.0f;
		}
		if( texCoord.x < -1.0f )
		{
			texCoord.x = 1.0f;
		}
		if( texCoord.y > 1.0f )
		{
			texCoord.y = -1.0f;
		}
		if( texCoord.y < -1.0f )
		{
			texCoord.y = 1.0f;
		}		
		
		materialInst.mainTextureOffset = texCoord;
	}
}
