/*
 * Swaps the shader on every listed material based on the main camera's distance, pairing Ranges
 * and ShaderNames by index.
 */
using UnityEngine;

public class RMXVFX_ShaderDistSwap : MonoBehaviour {
	public Vector2[] Ranges;
	public string[] ShaderNames;
	public Material[] m_Materials;
	private bool m_ready = true;
	// Use this for initialization
	void Start () 
	{
		if( Ranges.Length <1 )
		{
			m_ready = false;
		}
		if(  ShaderNames.Length <1 )
		{
			m_ready = false;
		}
		
		if( m_ready )
		{
			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( m_ready )
		{
			float dist = Vector3.Distance(Camera.main.transform.position, transform.position);
			for(int i = 0; i < Ranges.Length && i < ShaderNames.Length; i++)
			{
				// Each range is half-open: with (0,10) and (10,20), a distance of exactly 10 picks
				// the second.
				if( dist >= Ranges[i].x && dist < Ranges[i].y )
				{
					foreach(Material mat in m_Materials) { mat.shader = Shader.Find(ShaderNames[i]); }
				}
			}
		}
	}
}
