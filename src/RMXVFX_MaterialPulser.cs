/*
 * Pulses a color property on the material of the first SkinnedMeshRenderer in children, adding a
 * sine-driven amount to the property's starting RGB. Start saves that RGB and enables pulsing only
 * if the material has pulseShaderChannel.
 */
using UnityEngine;

public class RMXVFX_MaterialPulser : MonoBehaviour 
{
	
	public Material pulseMaterial;
	public Color pulseColor;
	private Color m_savedPulseColor;
	public float minIntensity =  0.5f;
	public float sinFrequency = 2f;
	public float sinAmplitude = 0.4f;
	public bool clampScale = false;
	public string pulseShaderChannel = "_glow_color";
	private bool m_ready = false;
    public Vector3 pulseRGBMod = new Vector3(1, 1, 1);

	public float maxRandomFrequency = 1f;
	float randomFrequency = 1f;

	private float bounceTimer = 0f;
	
	void Start () 
	{
		// Alpha stays 0 because only r, g and b are written later.
		pulseColor = new Color(0, 0, 0, 0);
		m_savedPulseColor = new Color(0, 0, 0, 0);

		SkinnedMeshRenderer m_skinnedMeshRenderer;
		m_skinnedMeshRenderer = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		// Unity's Renderer.material gives this renderer its own instance, so the pulse affects
		// only this object.
		pulseMaterial = m_skinnedMeshRenderer.material;

		if(pulseMaterial.HasProperty(pulseShaderChannel))
		{
			m_ready = true;
            m_savedPulseColor.r = pulseMaterial.GetColor(pulseShaderChannel).r;
            m_savedPulseColor.g = pulseMaterial.GetColor(pulseShaderChannel).g;
            m_savedPulseColor.b = pulseMaterial.GetColor(pulseShaderChannel).b;
		}
	}
	
	void Update () 
	{		
		if(m_ready)
		{
			// Picks a new frequency multiplier only on frames longer than 0.01 s; with the default
			// maximum of 1 it is always 1.
			if(Time.deltaTime > 0.01f)
			{
				randomFrequency = Random.Range(1f, maxRandomFrequency);
			}

			bounceTimer += Time.deltaTime * (sinFrequency * randomFrequency);
			// Ranges over minIntensity/8 ± sinAmplitude: 0.0625 ± 0.4 with defaults.
			float tempIntensity = (Mathf.Sin(bounceTimer) * sinAmplitude) + (minIntensity * 0.125f);

			if(clampScale==true)
			{
				// Limits the value to 0 through 1 before the per-channel scaling.
				tempIntensity = Mathf.Clamp01(tempIntensity);
			}

            // For example, intensity 0.3, modifier 1 and saved red 0.2 give red 0.5.
            pulseColor.r = (tempIntensity * pulseRGBMod.x) + m_savedPulseColor.r;
            pulseColor.g = (tempIntensity * pulseRGBMod.y) + m_savedPulseColor.g;
            pulseColor.b = (tempIntensity * pulseRGBMod.z) + m_savedPulseColor.b;

			pulseMaterial.SetColor(pulseShaderChannel, pulseColor);	
		}
	}
}
