/*
 * Samples three curves into one vector at updateRate steps per second and applies it to the
 * transform as position, Euler rotation, or scale, depending on useMode. Start stores the
 * transform's position, rotation and scale for use as offsets. Stepping and looping work as in the
 * color-channel component, with curveX alone setting the key count for all three curves.
 */
using UnityEngine;

public class RMXVFX_CurveTransRot : MonoBehaviour 
{
	private int frameCount;
	private float nextUpdate;
	// KEYFRAMED DATA
	public int curKeyIndex;
	public float curTimeIndex;
    public AnimationCurve curveX = AnimationCurve.Linear(1, 0.5f, 1, 0.5f);
    public AnimationCurve curveY = AnimationCurve.Linear(1, 0.5f, 1, 0.5f);
    public AnimationCurve curveZ = AnimationCurve.Linear(1, 0.5f, 1, 0.5f);
    public bool useKeyFrames = false;
	public float updateRate = 16;
	public float timeLength = 16;	
	public enum VFX_LoopMode { NO_LOOP, LOOP_FORWARD, LOOP_BACKWARDS, LOOP_RUBBER_BAND };
	public VFX_LoopMode loopMode = VFX_LoopMode.LOOP_FORWARD;
	private int m_rubberBandDir = 1;
	public enum VFX_TransformMode { TRANSLATE, ROTATE, SCALE };
	public VFX_TransformMode useMode;

	public Vector3 startPos = Vector3.zero; // offset
	public Quaternion startQua = Quaternion.identity; // offset
	public Vector3 startSca = Vector3.one; // offset
	public bool offsetFromStartPos = false;

	void Start () 
	{
		curKeyIndex = 0;
		curTimeIndex = 0;

		// Replaces any values set in the inspector with the transform as it is at Start.
		startPos = transform.position;
		startQua = transform.rotation;
		startSca = transform.localScale;
	}
	
	void Update () 
	{		
		frameCount++;
		if(Time.time > nextUpdate)
		{
			nextUpdate = Time.time + 1.0f/updateRate;
			frameCount = 0;
			
			// Only the component matching useMode is written back; the other two are computed but
			// ignored.
			Vector3 curPos = transform.position;
			Quaternion curRot = transform.rotation;
			Vector3 curSca = transform.localScale;
	
			if(useKeyFrames == true)
			{
				// curveY and curveZ are indexed with the same curKeyIndex, whose bounds come from
				// curveX, so they need at least as many keys as curveX.
				curPos.x = curveX.keys[curKeyIndex].value;
				curPos.y = curveY.keys[curKeyIndex].value;
				curPos.z = curveZ.keys[curKeyIndex].value;
				
				// The same vector serves as Euler angles in degrees and as scale factors.
				curRot = Quaternion.Euler(curPos);

				curSca.x = curPos.x;
				curSca.y = curPos.y;
				curSca.z = curPos.z;			
			}
			else
			{
				// std animation curve stuff
				float percent = curTimeIndex/timeLength;
				
				curPos.x = curveX.Evaluate(percent);
				curPos.y = curveY.Evaluate(percent);
				curPos.z = curveZ.Evaluate(percent);
				
				curRot = Quaternion.Euler(curPos);

				curSca.x = curPos.x;
				curSca.y = curPos.y;
				curSca.z = curPos.z;
			}

			switch(useMode) 
			{
				case VFX_TransformMode.TRANSLATE:
					if(offsetFromStartPos == true)
					{
						// Without the offset, the curve values are absolute world coordinates.
						curPos += startPos;
					}
					transform.position = curPos;
					break;
				case VFX_TransformMode.ROTATE:
					if(offsetFromStartPos == true)
					{
						// startQua * curRot applies the curve rotation relative to the starting
						// orientation.
						curRot = startQua * curRot;
					}
					transform.rotation = curRot;
					break;
				case VFX_TransformMode.SCALE:
					if(offsetFromStartPos == true)
					{
						// Scale is additive: with startSca (1,1,1) and a curve value of 0.5 the
						// result is 1.5.
						curSca += startSca;
					}
					transform.localScale = curSca;
					break;					
			}
			
			// loop mode
			switch(loopMode) 
			{
				// Index stepping matches the color-channel component; key bounds come only from
				// curveX.keys.Length.
				case VFX_LoopMode.LOOP_FORWARD:
					if(useKeyFrames == true)
					{
						curKeyIndex++;				
						if(curKeyIndex >= curveX.keys.Length)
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
				case VFX_LoopMode.LOOP_BACKWARDS:
					if(useKeyFrames == true)
					{
						curKeyIndex--;				
						if(curKeyIndex < 0)
						{
							curKeyIndex = curveX.keys.Length - 1;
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
				// With 3 keys the order is 0,1,2,1,0,1...
				case VFX_LoopMode.LOOP_RUBBER_BAND:
					if(useKeyFrames == true)
					{
						curKeyIndex += m_rubberBandDir;
						if(curKeyIndex <= 0 || curKeyIndex >= curveX.keys.Length - 1)
						{
							curKeyIndex = Mathf.Clamp(curKeyIndex, 0, curveX.keys.Length - 1);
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
				// Holds at the last key or at timeLength, reapplying that value on every step.
				case VFX_LoopMode.NO_LOOP:
					if(useKeyFrames == true && curKeyIndex < curveX.keys.Length - 1)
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
