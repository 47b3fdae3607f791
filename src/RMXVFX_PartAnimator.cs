/*
 * Animates by moving a material's texture window across an atlas: RenderFrame sets
 * mainTextureOffset and mainTextureScale from the startUVs and dimenUVs entries for the current
 * frame. Sequences are RMXVFX_PartAnimClip components in animSequences, looked up by name through
 * animNames. A clip's first and last frameIndex set the range that Update steps through at
 * updateRate steps per second. RenderFrame can also rescale the object to the tile's proportions
 * and lift it above a registration offset. Each frame change reads labels[m_currentFrame], so
 * labels needs an entry for every frame index that is reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class RMXVFX_PartAnimator : MonoBehaviour 
{
	public RMXVFX_PartAnimClip curSequence;

	public Material m_material;
	public List<string> labels = new List<string>();
	public List<string> animNames = new List<string>();
	public List<RMXVFX_PartAnimClip> animSequences = new List<RMXVFX_PartAnimClip>();
	
	public int materialIndex = 0;
	public List<GameObject> parts = new List<GameObject>();
	/// <summary>
	/// startUVs and dimenUVs are indexed by frame number. A start value is a tile's top-left corner
	/// in UV space, and a dimension value is its width and height.
	/// </summary>
	public List<Vector2> startUVs = new List<Vector2>();
	public List<Vector2> dimenUVs = new List<Vector2>();
	
	private Vector2 texCoord = new Vector2(1.0f, 1.0f);
	private Vector2 texScale = new Vector2(1.0f, 1.0f);

	public bool m_playing;
	public bool m_playInEditor;
	
	public string m_currentFrameLabel = string.Empty;
	public int m_currentFrame;
	public int m_totalFrames = 1;
		
	public bool m_scaleToAspect;
	public bool m_floorAndUseRegisPt;
	public bool m_flipScale;
	public bool m_loop = true;

	public Vector3 m_regisPointOffset = Vector3.zero;
	public Vector3 startScale = Vector3.one;
	private Vector3 sca = Vector3.one;

	private Vector3 pos = Vector3.zero;

	public float updateRate = 16f;
	private int frameCount = 0;
	private float nextUpdate = 0.0f;
	
	// Use this for initialization
	void Awake() 
	{
		if (GetComponent<Renderer>() != null)
		{
			// sharedMaterial is the material asset, so offset changes show on every renderer that
			// uses it.
			m_material = GetComponent<Renderer>().sharedMaterial;
		}
		
		if (m_scaleToAspect == false)
		{
			startScale = transform.localScale;
		}
		
		// Frame count comes from the UV list, not from any clip.
		m_totalFrames = startUVs.Count;
		
		Debug.LogWarning("ATLAS " + gameObject.name + " READY");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_playing)
		{   
			frameCount++;
			if(Time.time > nextUpdate)
			{
				nextUpdate = Time.time + 1f/updateRate;
				frameCount = 0;
			
				RenderFrame(m_currentFrame);
				NextFrame();
			} 
		} 
	}
	
	//UTILITIES
	
	public Vector2 AtlasPixelToUV(Vector2 viewPoint, Vector2 atlasSize, bool isAtlas = false)
	{
		Vector2 uv = Vector2.zero;
		
		// Divides by the atlas size, with y flipped unless isAtlas is set. Example: (256,128) in a
		// 1024x512 atlas gives (0.25, 0.75), or (0.25, 0.25) with isAtlas.
		float xx = (viewPoint.x * (1 / atlasSize.x));
		float yy = ((atlasSize.y - (viewPoint.y)) * (1 / atlasSize.y));
		
		if (isAtlas == true)
		{
			yy = viewPoint.y * (1 / atlasSize.y);
		}
		uv.x = xx;
		uv.y = yy;
		
		return uv;
	}
	
	public void SetAtlasItem(RMXVFX_AtlasItem atItem, Vector2 start, Vector2 dimension, string frameLabel)
	{
		atItem.startUV.x = start.x;
		atItem.startUV.y = start.y;
		atItem.dimenUV.x = dimension.x;
		atItem.dimenUV.y = dimension.y;
		atItem.label = frameLabel;
		// Copies the values into the item and then has the item redraw itself.
		atItem.RenderFrame();
	}
	
	//CONTROLS
	public void LoadSequenceFromName(string seqName)
	{
		// An unknown name falls back to index 0.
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
		LoadSequenceFromIndex(seqIndex);
	}
	
	public void LoadSequenceFromIndex(int seqIndex)
	{
		curSequence = animSequences[seqIndex];
		// The clip must have at least one frame, and its range runs from the first frame's
		// frameIndex to the last one's.
		LoadSequence(new Vector2(curSequence.frames[0].frameIndex, curSequence.frames[curSequence.frames.Count - 1].frameIndex));
	}
	
	public void LoadSequence(Vector2 seq)
	{
		// Only the start is used here. The end is read again from curSequence while stepping.
		GotoAndPlay((int)seq.x);
	}
	
	public void GotoAndPlay(int frameNumber)
	{
		m_currentFrame = frameNumber;
		VerifyCurrentFrameNumber();
		// This draws the requested number, not the wrapped m_currentFrame. A value outside the
		// clip is drawn once, and later steps continue from the wrapped value.
		RenderFrame(frameNumber);
		Play();
	}
	
	public void GotoAndStop(int frameNumber)
	{
		m_currentFrame = frameNumber;
		VerifyCurrentFrameNumber();
		RenderFrame(frameNumber);
		Stop();
	}
	
	public void GoToFrameLabel(string labelStr)
	{
		// The frame number is the label's position in labels, and an unknown label gives frame 0.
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
	
	public void Play()
	{
		if (curSequence != null && curSequence.frames.Count > 0)
		{
			m_playing = true;
		}
		else
		{
			Debug.LogError("Play FAILED. sequence empty " + gameObject.name);
		}
	}
	
	public void Stop()
	{
		m_playing = false;
	}
	
	public void NextFrame()
	{
		if (curSequence == null || curSequence.frames.Count < 1)
		{
			Stop();
			Debug.LogError("STOPPING ANIMATION ON " + gameObject.name);
			return;
		}
		
		// Example: with a clip covering frameIndex 4 to 9, frame 9 wraps to 4. A non-looping clip
		// stops after that reset, so it rests on frame 4.
		if (m_currentFrame >= curSequence.frames[curSequence.frames.Count - 1].frameIndex)
		{
			m_currentFrame = curSequence.frames[0].frameIndex;
			if (m_loop == false)
			{
				Stop();
			}
		}
		else
		{
			m_currentFrame ++;
		}
		m_currentFrameLabel = labels[m_currentFrame];
	}
	
	public void PrevFrame()
	{
		m_currentFrame --;
		// Unlike NextFrame, this assumes curSequence is set and has frames.
		if (m_currentFrame < curSequence.frames[0].frameIndex)
		{
			m_currentFrame = curSequence.frames[curSequence.frames.Count - 1].frameIndex;
			if (m_loop == false)
			{
				Stop();
			}
		}
		m_currentFrameLabel = labels[m_currentFrame];
	}
	
	public void VerifyCurrentFrameNumber()
	{
		// With no clip the frame and label are left untouched.
		if (curSequence == null || curSequence.frames.Count < 1)
		{
			return;
		}
		if (m_currentFrame > curSequence.frames[curSequence.frames.Count - 1].frameIndex)
		{
			m_currentFrame = curSequence.frames[0].frameIndex;
		}
		if (m_currentFrame < curSequence.frames[0].frameIndex)
		{
			m_currentFrame = curSequence.frames[curSequence.frames.Count - 1].frameIndex;
		}
		m_currentFrameLabel = labels[m_currentFrame];
	}
	
	
	
	public void RenderFrame(int frameNumber)
	{
		texCoord.x = startUVs[frameNumber].x;
		// UV origin is bottom-left, so subtracting the height turns the top-left start into the
		// bottom-left offset. Start (0.25, 0.75) with size (0.25, 0.25) gives offset (0.25, 0.5).
		texCoord.y = startUVs[frameNumber].y - dimenUVs[frameNumber].y;
		
		texScale.x = dimenUVs[frameNumber].x;
		texScale.y = dimenUVs[frameNumber].y;
		
		m_material.mainTextureOffset = texCoord;
		
		m_material.mainTextureScale = texScale;
		
		
		
		if(m_scaleToAspect == true)
		{
			if(m_flipScale == false)
			{
				// Example: startScale (4,4,1) with a tile size of (0.5, 0.25) gives a scale of
				// (2,1,1). m_flipScale swaps the two factors.
				sca.x = startScale.x*texScale.x;
				sca.y = startScale.y*texScale.y;
			}
			else
			{
				sca.x = startScale.x*texScale.y;
				sca.y = startScale.y*texScale.x;
			}
			sca.z = startScale.z;
			transform.localScale = sca;	
		}
		
		if(m_floorAndUseRegisPt == true)
		{
			transform.localPosition = Vector3.zero;
			pos = Vector3.zero;
			pos.x += m_regisPointOffset.x;
			// The object is lifted by half the scaled height plus the offset. sca is only updated
			// when m_scaleToAspect is on.
			pos.y += ((sca.y*.5f) + m_regisPointOffset.y);
			pos.z += m_regisPointOffset.z;
			transform.localPosition += pos;
		}
	}
}
