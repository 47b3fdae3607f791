/*
 * Pulses one or more channels of this renderer's material color along a sine wave. Start picks the
 * shader property (_Color or _TintColor), reads the material's colour once, and can center the
 * wave on that colour's channel value. Update then writes that stored colour back each frame with
 * the chosen channels replaced by the wave.
 */
using UnityEngine;

public class RMXVFX_SineColor : MonoBehaviour {
	public enum UseChannel {R, G, B, A, RG, GB, RB, RGB, RGBA};
	public UseChannel lockOnChannel;
	public enum UseShaderChannel {Color, TintColor};
	public UseShaderChannel shaderChannel;
	private Material m_material;
	private string strShaderChannel = "_Color";
	private Color m_color = Color.white;
	private float sinTimer;
	public bool useColorAsOffset;
	public float sinFrequency = 10.0f;
	public float sinAmplitude = 0.1f;
	public float sinOffset = 0.5f;

	// Use this for initialization
	void Start () 
	{
		if( shaderChannel == UseShaderChannel.Color)
		{
			strShaderChannel =  "_Color";
		}
		if( shaderChannel == UseShaderChannel.TintColor)
		{
			strShaderChannel =  "_TintColor";
		}
		m_material = GetComponent<Renderer>().material;
		if( m_material != null )
		{
			m_color = m_material.GetColor(strShaderChannel);
			// Only single-channel modes take an offset from the colour; for combined modes such as
			// RGB, sinOffset keeps its serialized value.
			if( useColorAsOffset )
			{
				if( lockOnChannel == UseChannel.R )
					sinOffset = m_color.r;
				if( lockOnChannel == UseChannel.G )
					sinOffset = m_color.g;
				if( lockOnChannel == UseChannel.B )
					sinOffset = m_color.b;
				if( lockOnChannel == UseChannel.A )
					sinOffset = m_color.a;
			}
		}
		

	}
	
	// Update is called once per frame
	void Update () 
	{
		float result;
		Vector4 color4Set;
		
		// Starts from the colour stored in Start rather than the material's current value, so
		// channels outside the mode stay at their original values.
		color4Set = new Vector4(m_color.r,m_color.g,m_color.b,m_color.a);
		
		sinTimer += Time.deltaTime * sinFrequency;
		// With the defaults the result swings between 0.4 and 0.6.
		result = Mathf.Sin( sinTimer ) * sinAmplitude + sinOffset;
		
		if( lockOnChannel == UseChannel.R )
			color4Set.x= result;
		if( lockOnChannel == UseChannel.G )
			color4Set.y = result;
		if( lockOnChannel == UseChannel.B )
			color4Set.z = result;
		if( lockOnChannel == UseChannel.A )
			color4Set.w = result;
		if( lockOnChannel == UseChannel.RG )
		{
			color4Set.x = result;
			color4Set.y = result;
		}
		if( lockOnChannel == UseChannel.GB )
		{
			color4Set.y = result;
			color4Set.z = result;
		}
		if( lockOnChannel == UseChannel.RB )
		{
			color4Set.x = result;
			color4Set.z = result;
		}
		if( lockOnChannel == UseChannel.RGB )
		{
			color4Set.x = result;
			color4Set.y = result;
			color4Set.z = result;
		}
		if( lockOnChannel == UseChannel.RGBA )
		{
			color4Set.x = result;
			color4Set.y = result;
			color4Set.z = result;
			color4Set.w = result;
		}
		
		m_material.SetColor(strShaderChannel, color4Set);
	}
}
