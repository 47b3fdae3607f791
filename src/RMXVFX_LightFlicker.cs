/*
 * Makes a Light or a projector flicker with a sine wave, chosen by isLight. Start finds the
 * components in children if not assigned and keeps the projector's material for Update to recolor.
 * The public methods turn the light and projector on and off.
 */
using UnityEngine;

public class RMXVFX_LightFlicker : MonoBehaviour 
{
	public bool isLight = true; // is real light or projector ? sry
	public bool showLights = true;
	public Light m_light;
	public Projector m_projector;
	public Material m_projector_mat;
	public Color m_projector_color;
	public float minIntensity =  2f;
	public float maxIntensity = 5f;
	public float sinFrequency = 10f;
	public float sinAmplitude = 0.5f;
	private float bounceTimer = 0f;

	void Start () 
	{
		if(m_light==null)
		{
			m_light = gameObject.GetComponentInChildren<Light>();
		}	
		
		if(m_projector==null)
		{
			m_projector = gameObject.GetComponentInChildren<Projector>();
		}

		if(m_projector) { m_projector_mat = m_projector.material; }
		m_projector_color = new Color(0, 0, 0, 0);
	}
	
	void Update () 
	{
		// Advances sinFrequency radians per second; at 10 a full flicker takes about 0.63 s.
		bounceTimer += Time.deltaTime * sinFrequency;
		float tempIntensity = 0;
		
		if (isLight == true)
		{
			// Ranges over minIntensity ± sinAmplitude, 1.5 to 2.5 with defaults.
			tempIntensity = (Mathf.Sin(bounceTimer) * sinAmplitude) + minIntensity;
			m_light.intensity = tempIntensity;	
		}
		else
		{
			// hackish...
			tempIntensity = (Mathf.Sin(bounceTimer) * sinAmplitude) + (minIntensity * 0.125f);
			// The gray level uses minIntensity/8, so defaults give 0.25 ± 0.5, or -0.25 to 0.75;
			// alpha stays 0.
			m_projector_color.r = m_projector_color.g = m_projector_color.b = tempIntensity;
			m_projector_mat.color = m_projector_color;
		}
	}
	
	public void EnableLights()
	{
		showLights = true;
		// Re-enables whichever of light or projector isLight selects.
		SetLights();
	}
	
	public void DisableLights()
	{
		showLights = false;
		if(m_light) { m_light.enabled = showLights; }
		if(m_projector) { m_projector.enabled = showLights; }
	}

	/// <summary>
	/// Enables exactly one of the two, whatever showLights is.
	/// </summary>
	public void SwitchLightType(bool useRealLight)
	{
		isLight = useRealLight;
		m_light.enabled = useRealLight;
		m_projector.enabled = !useRealLight;
	}
	
	private void SetLights()
	{
		// BLACKBLIGHT mode	
		if(isLight == true)
		{
			if(m_light) { m_light.enabled = showLights; }	
			if(m_projector) { m_projector.enabled = false; }	
		}
		
		// NORMAL MODE
		if(isLight == false)
		{
			if(m_light) { m_light.enabled = false; }	
			if(m_projector) { m_projector.enabled = showLights; }	
		}	
	}
}
