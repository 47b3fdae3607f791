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
			
		}
	}
}
