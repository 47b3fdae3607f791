/*
 * While frenzyMode is on, replaces the material colour every RefreshRate seconds with random
 * channels that carry over from tick to tick. SetToNormalMode stops this and puts back the colour
 * held in currentColor when Start ran.
 */
using UnityEngine;

public class RMXVFX_ColorRandomize : MonoBehaviour {

	private Material m_materialRef;
	
	public Color currentColor = Color.gray;
	private Color startColor = Color.gray;
    public Vector4 currentColorVec = Color.gray;
	
	public bool isAdditiveShader = true;
	private string shaderColorName = "_TintColor";
	private string shaderAddColorName = "_TintColor";
	private string shaderNormColorName = "_Color";
	
	public bool UseMultiplier = false;
	int _colorMulti = 1;
	
	public bool frenzyMode = true;
	public float RefreshRate = 0.1f;
	private float _elapsedTime = 0.0f;
	
	private Vector2 m_lastRandom = Vector2.zero;
	
	// Use this for initialization
	void Start () {
        m_materialRef = GetComponent<Renderer>().material;
        
        if(isAdditiveShader){
			shaderColorName = shaderAddColorName;
		} else {
			shaderColorName = shaderNormColorName;
		}
		
		// Green and blue are stored swapped here and swapped back in SetToNormalMode, so the
		// restored colour matches the original.
		startColor.r = currentColor.r;
		startColor.g = currentColor.b;
		startColor.b = currentColor.g;
		startColor.a = currentColor.a;
		
		
		currentColorVec = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
		
		m_lastRandom.x = Random.Range(0.25f, 1.0f);
		m_lastRandom.y = Random.Range(0.25f, 1.0f);
		
		if(m_materialRef == null){
			frenzyMode = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

        // Time keeps accumulating while frenzy mode is off, so after SetToFrenzyMode the first
        // change can come at once.
        _elapsedTime += Time.deltaTime;
        if (frenzyMode && _elapsedTime >= RefreshRate)
        {

            // Values move one channel per tick: a new red of 0.3 becomes green next tick as 0.5
            // after the clamp, then blue the tick after; alpha stays 1.
            currentColorVec.x = Random.Range(0.25f, 1.0f);
            currentColorVec.y = m_lastRandom.x;
            currentColorVec.z = m_lastRandom.y;

            m_lastRandom.x = Mathf.Clamp(currentColorVec.x, 0.5f, 1.0f);
            m_lastRandom.y = currentColorVec.y;

            if (UseMultiplier)
            {
                // The multiplier starts at 1, so the first tick sets it to 0; red and green are
                // then zero on every other tick while blue keeps its value.
                _colorMulti = (_colorMulti == 0 ? 1 : 0);
            }

            currentColor.r = currentColorVec.x * _colorMulti;
            currentColor.g = currentColorVec.y * _colorMulti;
            currentColor.b = currentColorVec.z;
            currentColor.a = currentColorVec.w;

            m_materialRef.SetColor(shaderColorName, currentColor);

            _elapsedTime = 0.0f;
        }

	}

    public void SetToNormalMode()
    {
        frenzyMode = false;
        currentColor.r = startColor.r;
        currentColor.g = startColor.b;
        currentColor.b = startColor.g;
        currentColor.a = startColor.a;
        m_materialRef.SetColor(shaderColorName, currentColor);
    }

    public void SetToFrenzyMode()
    {
        frenzyMode = true;
    }
}
