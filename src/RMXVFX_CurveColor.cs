/*
 * Drives a material colour from four curves, one per channel, at updateRate ticks per second. With
 * useKeyFrames it steps through key indices and reads each curve's key at the same index, so every
 * curve needs at least as many keys as curveR. Otherwise it counts ticks from 0 to timeLength and
 * evaluates each curve at count / timeLength, so the curves are read over 0 to 1. loopMode decides
 * how the index moves after each colour is applied.
 */
using UnityEngine;

public class RMXVFX_CurveColor : MonoBehaviour {
	public enum VFX_LoopMode {
		NO_LOOP = 0,
		LOOP_FORWARD = 1,
		LOOP_BACKWARDS = 2,
		LOOP_RUBBER_BAND = 3
	}
	
	int frameCount = 0;
	float nextUpdate=0;
	
	public int curKeyIndex = 0;
	public float curTimeIndex = 0.0f;
	
	public AnimationCurve curveR = AnimationCurve.Linear(1.0f, 0.5f, 1.0f, 0.5f);
	public AnimationCurve curveG = AnimationCurve.Linear(1.0f, 0.5f, 1.0f, 0.5f);
	public AnimationCurve curveB = AnimationCurve.Linear(1.0f, 0.5f, 1.0f, 0.5f);
	public AnimationCurve curveA = AnimationCurve.Linear(1.0f, 0.5f, 1.0f, 0.5f);
	
	private Material m_materialRef;
	public float updateRate = 16.0f;
	public float timeLength = 16.0f;
	public VFX_LoopMode loopMode = VFX_LoopMode.LOOP_FORWARD;
	private int m_rubberBandDir = 1;
	public Vector4 startColor = Vector4.zero;
	private Vector4 m_tempColor = Vector4.one;
	public bool useKeyFrames = false;
	public bool offsetFromStartColor = false;
	
	public bool isAdditiveShader = true;
	private string shaderColorName = "_TintColor";
	private string shaderAddColorName = "_TintColor";
	private string shaderNormColorName = "_Color";
	
	
	void Start () {
		curKeyIndex = 0;
		curTimeIndex = 0.0f;
		
		if(GetComponent<Renderer>() != null){
			m_materialRef = GetComponent<Renderer>().material;
		}
		
		if(isAdditiveShader){
			shaderColorName = shaderAddColorName;
		} else {
			shaderColorName = shaderNormColorName;
		}
		
		if(m_materialRef != null){
			startColor = m_materialRef.GetColor(shaderColorName);
		}
	}
	
	// Update is called once per frame
	void Update () {
		frameCount++;
        if (m_materialRef != null && Time.time > nextUpdate){
            nextUpdate = Time.time + 1/updateRate;
			frameCount = 0;
			
			m_tempColor = m_materialRef.GetColor(shaderColorName);
			if(useKeyFrames){
				m_tempColor.x = curveR.keys[curKeyIndex].value;
				m_tempColor.y = curveG.keys[curKeyIndex].value;
				m_tempColor.z = curveB.keys[curKeyIndex].value;
				m_tempColor.w = curveA.keys[curKeyIndex].value;
			} else {
				// With updateRate 16 and timeLength 16, ticks evaluate 0, 1/16 up to 15/16 and
				// repeat once a second in LOOP_FORWARD; 1.0 is skipped because the count wraps on
				// reaching 16.
				float evalVal = curTimeIndex/timeLength;
				m_tempColor.x = curveR.Evaluate( evalVal );
				m_tempColor.y = curveG.Evaluate( evalVal );
				m_tempColor.z = curveB.Evaluate( evalVal );
				m_tempColor.w = curveA.Evaluate( evalVal );
			}
			if(offsetFromStartColor){
				// Adds the colour read at Start, so channels can go above 1.
				m_tempColor += startColor;
			}
			m_materialRef.SetColor(shaderColorName, m_tempColor );
			
			switch(loopMode){
				case VFX_LoopMode.LOOP_FORWARD:
					if(useKeyFrames){
						curKeyIndex ++;
						if(curKeyIndex >= curveR.keys.Length){ curKeyIndex = 0; }
					} else {
						curTimeIndex ++;
						if(curTimeIndex >= timeLength){ curTimeIndex = 0; }
					}
					break;
				case VFX_LoopMode.LOOP_BACKWARDS:
					if(useKeyFrames){
						curKeyIndex --;
						if(curKeyIndex < 0){ curKeyIndex = curveR.keys.Length - 1; }
					} else {
						curTimeIndex --;
						// Starting from 0, the first tick shows 0 and then jumps to timeLength;
						// after that values run 16/16 down to 1/16 before wrapping again.
						if(curTimeIndex <= 0){ curTimeIndex = timeLength; }
					}
					break;
				case VFX_LoopMode.LOOP_RUBBER_BAND:
					if(useKeyFrames){
						curKeyIndex += m_rubberBandDir;
						if(curKeyIndex <= 0 || curKeyIndex >= curveR.keys.Length - 1){
							// Both ends show once per bounce: with 5 keys the index runs 0 to 4
							// and back, reversing on reaching either end.
							curKeyIndex = Mathf.Clamp(curKeyIndex, 0, curveR.keys.Length - 1);
							m_rubberBandDir = -m_rubberBandDir;
						}
					} else {
						curTimeIndex += m_rubberBandDir;
						if(curTimeIndex <= 0 || curTimeIndex >= timeLength){
							curTimeIndex = Mathf.Clamp(curTimeIndex, 0, timeLength);
							m_rubberBandDir = -m_rubberBandDir;
						}
					}
					break;
				case VFX_LoopMode.NO_LOOP:
					// Without a loop the index stops at the end, and that last colour is applied
					// again on every later tick.
					if(useKeyFrames){
						if(curKeyIndex < curveR.keys.Length - 1){ curKeyIndex ++; }
					} else {
						if(curTimeIndex < timeLength){ curTimeIndex ++; }
					}
					break;
			}
        }
	}
}
