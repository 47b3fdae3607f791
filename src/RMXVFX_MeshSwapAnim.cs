/*
 * Plays a flipbook animation by swapping the MeshFilter's shared mesh through orderedMeshs at
 * updateRate steps per second. A named sequence is an inclusive range of frame indexes in
 * animSequences, matched by position to animNames and animSequencesLoop. Loading a sequence fills
 * curSequence and starts play through GotoAndPlay. Update draws the current frame and then calls
 * NextFrame, which wraps between the first and last entries of curSequence, stops a non-looping
 * run, or switches to a queued sequence and reports it through seqDoneCallback. Every frame change
 * reads labels[m_currentFrame], so labels needs an entry for each frame index that is reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class RMXVFX_MeshSwapAnim : MonoBehaviour 
{
	public Mesh[] orderedMeshs;

	public MeshFilter m_mf;
	
	public Material m_material;
	
	public List<string> labels = new List<string>();
	public List<string> animNames = new List<string>();
	public List<Vector2> animSequences = new List<Vector2>();
	public List<bool> animSequencesLoop = new List<bool>();
	/// <summary>
	/// Frame indexes of the active sequence in order. Stepping and wrapping only read its first and
	/// last entries as bounds and move m_currentFrame by one, so the entries in between set the
	/// length but not the order of play.
	/// </summary>
	public List<int> curSequence = new List<int>();
	
	/// <summary>
	/// -1 means nothing is queued. A value of 0 or more is an animSequences index to switch to when
	/// the current pass ends. -2 marks a queued sequence that has just started, so the end of its
	/// first pass reports -2 to the callback.
	/// </summary>
	public int queuedSequenceID = -1;

	public bool m_playing;
	public bool m_playInEditor;
	
	public string m_currentFrameLabel = string.Empty;
	public int m_currentFrame;
	public int m_totalFrames = 1;
		
	public bool m_scaleToAspect;
	public bool m_floorAndUseRegisPt;
	public bool m_flipScale;
	public bool m_flipX;
	public bool m_loop = true;

	private BELREBEXCallback.CallbackInt seqDoneCallback;

	public Vector3 m_regisPointOffset = Vector3.zero;
	public Vector3 startScale = Vector3.one;
	private Vector3 sca = Vector3.one;

	private Vector3 pos = Vector3.zero;

	/// <summary>
	/// Frame steps per second: 16 gives one step about every 0.0625 seconds.
	/// </summary>
	public float updateRate = 16f;
	private int frameCount = 0;
	private float nextUpdate = 0.0f;
	
	// Use this for initialization
	void Awake() 
	{
		if (GetComponent<Renderer>() != null)
		{
			m_material = GetComponent<Renderer>().sharedMaterial;
		}
		
		if(m_mf == null)
		{
			m_mf = GetComponent<MeshFilter>();
		}
		
		if (m_scaleToAspect == false)
		{
			startScale = transform.localScale;
		}
		
		// With 5 meshes m_totalFrames becomes 5. With no meshes it keeps its set value.
		if (orderedMeshs != null && orderedMeshs.Length > 0)
		{
			m_totalFrames = orderedMeshs.Length;
		}
		
		// If play is already switched on and no sequence was given, curSequence is filled with
		// every frame, for example 0,1,2,3,4 for 5 meshes.
		if (m_playing == true)
		{
			if (curSequence.Count < 1)
			{
				for (int j = 0; j < m_totalFrames; j++)
				{
					curSequence.Add(j);
				}
			}
		}
		
		Debug.Log("MeshSwapAnim " + gameObject.name + " READY");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_playing)
		{   
			frameCount++;
			// Allows at most one step per Update, and the next deadline is counted from now rather
			// than from the last deadline. A game frame rate below updateRate therefore slows the
			// animation instead of skipping frames.
			if(Time.time > nextUpdate)
			{
				nextUpdate = Time.time + 1f/updateRate;
				frameCount = 0;
			
				// The frame is drawn before advancing, so the frame chosen by GotoAndPlay is shown
				// on the first tick.
				RenderFrame(m_currentFrame);
				NextFrame();
			} 
		} 
	}
	
	public void PassSequenceDoneCallback(BELREBEXCallback.CallbackInt callbackFunction)
	{
		seqDoneCallback = callbackFunction;
	}
	
	//LOAD FRAMES
	
	public int SequenceNameToIndex(string seqName)
	{
		// An unknown name returns 0, which selects the first sequence.
		int seqIndex = 0;
		if (animNames.Contains(seqName) == true)
		{
			for (int a = 0; a < animNames.Count; a++)
			{
				if (animNames[a].Equals(seqName) == true)
				{
					seqIndex = a;
					break;
				}
			}
		}
		
		return seqIndex;
	}
	
	//CONTROLS
	public void LoadSequenceFromName(string seqName)
	{
		Vector2 curSeq = Vector2.zero;
		int seqIndex = 0;
		if (animNames.Contains(seqName) == true)
		{
			for (int a = 0; a < animNames.Count; a++)
			{
				if (animNames[a].Equals(seqName) == true)
				{
					seqIndex = a;
					break;
				}
			}
		}
	
		// An unknown name falls back to index 0. animSequencesLoop and animSequences must have an
		// entry at each index used in animNames.
		m_loop = animSequencesLoop[seqIndex];
		curSeq = animSequences[seqIndex];
		LoadSequence(curSeq);
	}
	
	public void LoadSequenceFromIndex(int seqIndex)
	{
		m_loop = animSequencesLoop[seqIndex];
		LoadSequence(animSequences[seqIndex]);
	}
	
	private void LoadSequence(Vector2 seq)
	{
		curSequence.Clear();
		if (curSequence.Count < 1)
		{
			// The range includes both ends: (3,6) adds 3,4,5,6. x must not be greater than y, or
			// nothing is added and curSequence[0] below throws.
			for (int a = (int)seq.x; a <= (int)seq.y; a++)
			{
				curSequence.Add(a);
			}
			
			// A one-frame range such as (2,2) adds four more copies, giving five entries of frame
			// 2.
			if (curSequence.Count <= 1 && (int)seq.x == (int)seq.y)
			{
				curSequence.Add((int)seq.x);
				curSequence.Add((int)seq.x);
				curSequence.Add((int)seq.x);
				curSequence.Add((int)seq.x);	
			}
		}
		
		GotoAndPlay(curSequence[0]);
	}
	
	
	
	/// <summary>
	/// VerifyCurrentFrameNumber wraps the requested frame into the sequence bounds: above the last
	/// entry it goes to the first, and below the first it goes to the last.
	/// </summary>
	public void GotoAndPlay(int frameNumber)
	{
		m_currentFrame = frameNumber;
		VerifyCurrentFrameNumber();
		RenderFrame(m_currentFrame);
		Play(string.Empty);
	}
	
	public void GotoAndStop(int frameNumber)
	{
		m_currentFrame = frameNumber;
		VerifyCurrentFrameNumber();
		RenderFrame(m_currentFrame);
		Stop();
	}
	
	/// <summary>
	/// The frame number is the label's position in labels, and an unknown label gives frame 0. The
	/// playing state is left as it is.
	/// </summary>
	public void GoToFrameLabel(string labelStr)
	{
		int frameNumber = 0;
		if (labels.Contains(labelStr) == true)
		{
			for (int a = 0; a < labels.Count; a++)
			{
				if (labels[a].Equals(labelStr) == true)
				{
					frameNumber = a;
					break;
				}
			}
		}
		m_currentFrameLabel = labels[frameNumber];
		m_currentFrame = frameNumber;
		RenderFrame(m_currentFrame);
	}
	
	private void GotoFrameNumber(int frameNumber)
	{
		VerifyCurrentFrameNumber();
		m_currentFrame = frameNumber;
		m_currentFrameLabel = labels[frameNumber];
	}
	
	private int FixFrameNumber(int frameNumber)
	{
		int rFrameNumber = 0;
		
		if(frameNumber >= m_totalFrames)
		{
			rFrameNumber = 0;
		}
		
		if(frameNumber < 0)
		{
			rFrameNumber = 0;
		}
		
		m_currentFrameLabel = labels[frameNumber];
		
		return rFrameNumber;
	}
	
	/// <summary>
	/// An empty name resumes the loaded curSequence. A name loads that sequence, and the load
	/// itself ends in GotoAndPlay, which calls back here with an empty name.
	/// </summary>
	public void Play(string seq = "")
	{
		if (seq == string.Empty)
		{
			if (curSequence.Count > 0)
			{
				m_playing = true;
			}
			else
			{
				Debug.LogError("Play FAILED. sequence empty "+gameObject.name);
			}
		}
		else
		{
			LoadSequenceFromName(seq);
		}
	}
	
	/// <summary>
	/// A negative index resumes the loaded sequence instead of loading a new one.
	/// </summary>
	public void PlayFromIndex(int seq)
	{
		if (seq < 0)
		{
			if (curSequence.Count > 0)
			{
				m_playing = true;
			}
			else
			{
				Debug.LogError("Play FAILED. sequence empty "+gameObject.name);
			}
		}
		else
		{
			LoadSequenceFromIndex(seq);
		}
	}
	
	public void Stop()
	{
		m_playing = false;
	}
	
	public void NextFrame()
	{
		if (curSequence.Count < 1)
		{
			Stop();
			Debug.LogError("STOPPING ANIMATION ON "+gameObject.name);
			return;
		}
		
		// Example: while sequence 0 plays with 2 queued, the end of sequence 0 loads sequence 2,
		// sets the queue to -2 and reports -1. The end of sequence 2 reports -2 and clears the
		// queue to -1. Since the queue is then -1, the m_loop check below decides whether sequence
		// 2 stops.
		if (m_currentFrame >= curSequence[curSequence.Count-1])
		{
			if (queuedSequenceID == -2)
			{
				queuedSequenceID = -1;
				if (seqDoneCallback != null)
				{
					seqDoneCallback(-2);
				}
			}
			if (queuedSequenceID > -1)
			{
				PlayFromIndex(queuedSequenceID);
				queuedSequenceID = -2;
				if (seqDoneCallback != null)
				{
					seqDoneCallback(-1);
				}
			}
			else if (m_loop == false)
			{
				Stop();
			}
					
			// After a switch, curSequence is the new sequence, so this moves to its first frame. A
			// non-looping stop also lands on the first frame.
			m_currentFrame = curSequence[0];
		}
		else
		{
			m_currentFrame ++;
		}
		
		m_currentFrameLabel = labels[m_currentFrame];
	}
	
	public void PrevFrame()
	{
		// This does not check for an empty curSequence the way NextFrame does.
		m_currentFrame --;
		
		if (m_currentFrame < curSequence[0])
		{
			m_currentFrame = curSequence[curSequence.Count-1];
			if (m_loop == false)
			{
				Stop();
			}
		}
		
		m_currentFrameLabel = labels[m_currentFrame];
	}
	
	public void VerifyCurrentFrameNumber()
	{
		if (curSequence.Count > 0 && m_currentFrame > curSequence[curSequence.Count-1])
		{
			m_currentFrame = curSequence[0];
		}
		
		if (curSequence.Count > 0 && m_currentFrame < curSequence[0])
		{
			m_currentFrame = curSequence[curSequence.Count-1];
		}
		
		m_currentFrameLabel = labels[m_currentFrame];
		
	}
	
	/// <summary>
	/// Negative values are ignored, so a pending queue can't be cleared through this method.
	/// </summary>
	public void QueuePlayFromIndex(int seq)
	{
		if (seq > -1)
		{
			queuedSequenceID = seq;
		}
	}
	
	public void QueuePlay(string seq = "")
	{
		if (seq == string.Empty)
		{
			if (curSequence.Count > 0)
			{
				m_playing = true;
			}
			else
			{
				Debug.LogError("Play FAILED. sequence empty "+gameObject.name);
			}
		}
		else
		{
			// An unknown name queues index 0.
			queuedSequenceID = SequenceNameToIndex(seq);
		}
	}
	
	public void RenderFrame(int frameNumber)
	{
		// frameNumber indexes orderedMeshs directly, with no bounds check.
		m_mf.sharedMesh = orderedMeshs[frameNumber];
	
		if(m_scaleToAspect == true)
		{
			// startScale comes from the transform in Awake only when m_scaleToAspect is off. When
			// it is on, the value set in the inspector is used.
			sca.x = startScale.x;
			sca.y = startScale.y;
			sca.z = startScale.z;
			
			if (m_flipX == true)
			{
				sca.x = Mathf.Abs(sca.x)*-1;
			}
			
			transform.localScale = sca;	
		}
		
		if(m_floorAndUseRegisPt == true)
		{
			transform.localPosition = Vector3.zero;
			pos = Vector3.zero;
			pos.x += m_regisPointOffset.x;
			// sca changes only when m_scaleToAspect is on, otherwise it stays (1,1,1). The object
			// is lifted by half of sca.y plus the offset: with startScale.y 2 and offset y 0, it
			// sits at y 1.
			pos.y += ((sca.y*.5f) + m_regisPointOffset.y);
			pos.z += m_regisPointOffset.z;
			transform.localPosition += pos;
		}
	}
}
