/*
 * Eases a material colour toward lerpColor every frame, starting from currentColor; lerpColor
 * begins as the material's own colour, and ResetLerpColor restores that.
 */
using UnityEngine;

public class RMXVFX_ColorLerp : MonoBehaviour {
	
	private Material m_materialRef;
	
	public Color currentColor = Color.gray;
	public Color lerpColor = Color.blue;
    private Color m_resetLerpColor = Color.blue;
	public float lerpSmooth = 0.05f;

	public bool isAdditiveShader = true;
	private string shaderColorName = "_TintColor";
	private string shaderAddColorName = "_TintColor";
	private string shaderNormColorName = "_Color";

	// Use this for initialization
	void Start () {
		m_materialRef = GetComponent<Renderer>().material;
		
		if(isAdditiveShader){
			shaderColorName = shaderAddColorName;
		} else {
			shaderColorName = shaderNormColorName;
		}
		
        m_resetLerpColor = m_materialRef.GetColor(shaderColorName);
        lerpColor = m_resetLerpColor;
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed share per frame, so speed depends on frame rate: with 0.05, about half the gap
		// remains after 14 frames.
		currentColor = Color.Lerp( currentColor, lerpColor, lerpSmooth );
		m_materialRef.SetColor(shaderColorName, currentColor);
	}


    public void ResetLerpColor()
    {
        lerpColor = m_resetLerpColor;
    }
}
