/*
 * Drives one channel of the renderer's material color from an AnimationCurve, updating at
 * updateRate steps per second rather than every frame. Start picks the color property name from
 * isAdditiveShader and reads that color into startColor. Each step writes the chosen channel,
 * either from a key's value at curKeyIndex or from the curve sampled at curTimeIndex/timeLength,
 * optionally adds startColor, and sets the color back. It then moves the index that was read
 * according to loopMode, so the next step samples the following key or time.
 */
using UnityEngine;

public class RMXVFX_CurveColorChannel : MonoBehaviour 
{
	private int frameCount;
	private float nextUpdate;
	// KEYFRAMED DATA
	public int curKeyIndex;
	public float curTimeIndex;
	public enum VFX_ColorChannel { R, G, B, A };
	public VFX_ColorChannel channel = VFX_ColorChannel.A;	
    public AnimationCurve curve = AnimationCurve.Linear(1, 0.5f, 1, 0.5f);
    public bool useKeyFrames = false;
	public float updateRate = 16;
	public float timeLength = 16;	
	public enum VFX_LoopMode { NO_LOOP, LOOP_FORWARD, LOOP_BACKWARDS, LOOP_RUBBER_BAND };
	public VFX_LoopMode loopMode = VFX_LoopMode.LOOP_FORWARD;
	private int m_rubberBandDir = 1;
	// for normal color shader use  _Color
	public Vector4 startColor = new Vector4(0, 0, 0, 0); // offset
	public bool offsetFromStartColor = false;
	private Vector4 m_tempColor = new Vector4(1, 1, 1, 1);
	private Material m_materialRef;
	public bool isAdditiveShader = true;
	/// <summary>
	/// Overwritten in Start with either shaderAddColorName or shaderNormColorName.
	/// </summary>
	private string shaderColorName = "_TintColor";
	private string shaderAddColorName = "_TintColor";
	private string shaderNormColorName = "_Color";

	void Start () 
	{
		curKeyIndex = 0;
		curTimeIndex = 0;

		if(GetComponent<Renderer>() != null)
		{
			// Unity's Renderer.material returns this renderer's own material instance, so color
			// changes affect only this object.
			m_materialRef = GetComponent<Renderer>().material;
		}

		if(isAdditiveShader == true)
		{
			shaderColorName = shaderAddColorName;
		}
		else
		{
			shaderColorName = shaderNormColorName;
		}

		if(m_materialRef != null)
		{
			startColor = m_materialRef.GetColor(shaderColorName);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{		
		frameCount++;
		if(m_materialRef != null && Time.time > nextUpdate)
		{
			// With updateRate 16 the next step comes 0.0625 s later; an updateRate of 0 makes this
			// infinite, so only the first step runs.
			nextUpdate = Time.time + 1.0f/updateRate;
			frameCount = 0;
			
			// With the offset, the vector starts at zero, so only the driven channel gets a curve
			// value and the rest come from startColor; without it, the other channels keep the
			// material's current values.
			m_tempColor = offsetFromStartColor ? Vector4.zero : (Vector4)m_materialRef.GetColor(shaderColorName);
	
			if(useKeyFrames == true)
			{
				switch(channel) 
				{
					case VFX_ColorChannel.R:
						// Keyframe mode reads key values directly by index, ignoring key times;
						// the loop step below keeps curKeyIndex between 0 and the last key.
						m_tempColor.x = curve.keys[curKeyIndex].value;
						break;
					case VFX_ColorChannel.G:
						m_tempColor.y = curve.keys[curKeyIndex].value;
						break;
					case VFX_ColorChannel.B:
						m_tempColor.z = curve.keys[curKeyIndex].value;
						break;
					case VFX_ColorChannel.A:
						m_tempColor.w = curve.keys[curKeyIndex].value;
						break;
				}	
			}
			else
			{
				// std animation curve stuff
				float percent = curTimeIndex/timeLength;
				// curTimeIndex counts steps, not seconds, so with timeLength 16, step 4 samples
				// the curve at 0.25.
				switch(channel) 
				{
					case VFX_ColorChannel.R:
						m_tempColor.x = curve.Evaluate(percent);
						break;
					case VFX_ColorChannel.G:
						m_tempColor.y = curve.Evaluate(percent);
						break;
					case VFX_ColorChannel.B:
						m_tempColor.z = curve.Evaluate(percent);
						break;
					case VFX_ColorChannel.A:
						m_tempColor.w = curve.Evaluate(percent);
						break;
				}

			}

			if(offsetFromStartColor == true)
			{
				// Adds startColor to all four components, not just the driven one.
				m_tempColor += startColor;
			}

			m_materialRef.SetColor(shaderColorName, m_tempColor);
			
			// loop mode
			switch(loopMode) 
			{
				// Wraps to 0 after the last key, or once the time index reaches timeLength, so
				// time steps run 0 to timeLength-1.
				case VFX_LoopMode.LOOP_FORWARD:
					if(useKeyFrames == true)
					{
						curKeyIndex++;				
						if(curKeyIndex >= curve.keys.Length)
						{
							curKeyIndex = 0;
						}
					}
					else
					{
						curTimeIndex++;				
						if(curTimeIndex >= timeLength)
						{
							curTimeIndex = 0;
						}
					}
					break;
				// Starting from 0, the first step jumps to timeLength and then counts down to 1,
				// so with timeLength 4 the steps sample 0, 4, 3, 2, 1, 4, 3...
				case VFX_LoopMode.LOOP_BACKWARDS:
					if(useKeyFrames == true)
					{
						curKeyIndex--;				
						if(curKeyIndex < 0)
						{
							curKeyIndex = curve.keys.Length - 1;
						}
					}
					else
					{
						curTimeIndex--;				
						if(curTimeIndex <= 0)
						{
							curTimeIndex = timeLength;
						}
					}
					break;
				// Moves one step in the current direction and reverses at either end after
				// clamping; with 4 keys the order is 0,1,2,3,2,1,0,1...
				case VFX_LoopMode.LOOP_RUBBER_BAND:
					if(useKeyFrames == true)
					{
						curKeyIndex += m_rubberBandDir;
						if(curKeyIndex <= 0 || curKeyIndex >= curve.keys.Length - 1)
						{
							curKeyIndex = Mathf.Clamp(curKeyIndex, 0, curve.keys.Length - 1);
							m_rubberBandDir = -m_rubberBandDir;
						}
					}
					else
					{
						curTimeIndex += m_rubberBandDir;
						if(curTimeIndex <= 0 || curTimeIndex >= timeLength)
						{
							curTimeIndex = Mathf.Clamp(curTimeIndex, 0, timeLength);
							m_rubberBandDir = -m_rubberBandDir;
						}
					}
					break;
				// Stops at the last key or at timeLength and keeps rewriting that final value on
				// every later step.
				case VFX_LoopMode.NO_LOOP:
					if(useKeyFrames == true && curKeyIndex < curve.keys.Length - 1)
					{
						curKeyIndex++;
					}
					else if(useKeyFrames == false && curTimeIndex < timeLength)
					{
						curTimeIndex++;
					}
					break;					
			}
		}
	}
}
