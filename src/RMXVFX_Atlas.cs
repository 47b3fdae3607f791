/*
 * Plays frame animations from a texture atlas by moving the material's texture offset and scale.
 * Per-frame data sits in startUVs, dimenUVs and labels, all indexed by frame number; each sequence
 * in animNames has an inclusive first/last frame pair in animSequences and a loop flag in
 * animSequencesLoop. Loading a sequence expands its range into curSequence, and Update renders
 * m_currentFrame and advances it with NextFrame at updateRate ticks per second. A queued sequence
 * takes over when the current one reaches its last frame, and the optional callback reports the
 * switch and the end of that queued run.
 */
using UnityEngine;
using System.Collections.Generic;

public class RMXVFX_Atlas : MonoBehaviour
{
	public bool useMatInstance = false;
	
	public Material m_material;
	public int materialIndex = 0;

	public List<string> labels = new List<string>();
	public List<string> animNames = new List<string>();
	public List<Vector2> animSequences = new List<Vector2>();
    public List<bool> animSequencesLoop = new List<bool>();

	public List<Vector2> startUVs = new List<Vector2>();
	public List<Vector2> dimenUVs = new List<Vector2>();

	public bool m_playing = false;
	public bool m_playInEditor = false;
	public int m_currentFrame = 0;
	public string m_currentFrameLabel = string.Empty;
	public int m_totalFrames = 1;
	public bool m_loop = true;
	public bool m_scaleToAspect = false;
    public bool m_floorAndUseRegisPt = false;
	public bool m_flipScale = false;
	public bool m_flipX = false;
	public Vector3 m_regisPointOffset = Vector3.zero;
	public List<int>curSequence = new List<int>();
    /// <summary>
    /// -1 means nothing queued, 0 or more is a sequence index waiting to start, and -2 marks a
    /// queued sequence that has started but not finished its first pass.
    /// </summary>
    public int queuedSequenceID = -1;
    private BELREBEXCallback.CallbackInt seqDoneCallback;

	private Vector2 texCoord = new Vector2(1,1);
	private Vector2 texScale = new Vector2(1,1);

	public Vector3 startScale = Vector3.one;
	private Vector3 sca = Vector3.one;
	private Vector3 pos = Vector3.zero;

    public string startingSeqName = string.Empty;

	public float updateRate = 16.0f;
	int frameCount = 0;
	float nextUpdate=0;

	void Awake ()
	{
		if(GetComponent<Renderer>() != null){
			// The shared material carries frame changes to every renderer using it; useMatInstance
			// keeps this object separate.
			m_material = GetComponent<Renderer>().sharedMaterial;
			if(useMatInstance){
				m_material = GetComponent<Renderer>().material;
			}
		}
		
		// With m_scaleToAspect on, RenderFrame overwrites localScale, so the inspector's
		// startScale is kept as the base instead.
		if( !m_scaleToAspect ){
			startScale = this.transform.localScale;
		}
		
		//check
		m_totalFrames = startUVs.Count;
		
		//play normally
		if( m_playing && curSequence.Count < 1 ){
			// Playing with nothing loaded falls back to every frame in order, 0 to m_totalFrames -
			// 1.
			for(int i=0; i< m_totalFrames; i++){
				curSequence.Add(i);
			}
		}
		
		Debug.Log("ATLAS " + this.gameObject.name + " READY");

		//start off?
		if(startingSeqName != string.Empty){
			Play(startingSeqName);
		}

    }
	
	// Update is called once per frame
	void Update () {

		if (m_playing) {
            frameCount++;
            if (Time.time > nextUpdate){
                // Each tick renders the current frame and then advances, so the index is one step
                // ahead of what is shown; updateRate 16 gives a tick every 0.0625 seconds.
                nextUpdate = Time.time + 1/updateRate;
				frameCount = 0;
				RenderFrame( m_currentFrame );
                NextFrame();
            }
        }
	}

	public void PassSequenceDoneCallback( BELREBEXCallback.CallbackInt callbackFunction ){
		seqDoneCallback = callbackFunction;
	}

	//--------------------------
	//Helpers
	//--------------------------
	public Vector2 AtlasPixelToUV( Vector2 viewPoint, Vector2 atlasSize, bool isAtlas = false )
	{
		// Example: atlas 512x256, pixel (128, 64) gives u 0.25 and v (256 - 64) / 256 = 0.75 for a
		// top-left origin; with isAtlas, v is 64 / 256 = 0.25.
		Vector2 resultPixPos = Vector2.zero;
		float u = (1.0f/atlasSize.x) * viewPoint.x;
		float v = (1.0f/atlasSize.y) * (atlasSize.y-viewPoint.y); //drawTexture
		if(isAtlas){
			v = (1.0f/atlasSize.y) * viewPoint.y; //opengl
		}
		resultPixPos.x = u;
		resultPixPos.y = v;
		return resultPixPos;
	}
	
	public void SetAtlasItem( RMXVFX_AtlasItem atItem, Vector2 start, Vector2 dimension, string frameLabel ){
		atItem.startUV.x = start.x;
		atItem.startUV.y = start.y;
		
		atItem.dimenUV.x = dimension.x;
		atItem.dimenUV.y = dimension.y;
		
		atItem.label = frameLabel;
		atItem.RenderFrame();
	}

	public int SequenceNameToIndex(string seqName){
		// Unknown names return 0 and so select the first sequence; with duplicate names the first
		// match wins.
		int foundIndex = 0;
		if(animNames.Contains(seqName)){
			for(int i = 0; i < animNames.Count; i++){
				if(animNames[i].Equals(seqName)){
					foundIndex = i;
					break;
				}
			}
		}
		return foundIndex;
	}

	public void LoadSequenceFromName(string seqName){
		int seqIndex = SequenceNameToIndex(seqName);
        m_loop = animSequencesLoop[seqIndex];
		LoadSequence( animSequences[seqIndex] );
	}

	public void LoadSequenceFromIndex( int seqIndex ){
        m_loop = animSequencesLoop[seqIndex];
		LoadSequence( animSequences[seqIndex] );
	}

	private void LoadSequence( Vector2 seq ){
		curSequence.Clear();
		if(curSequence.Count < 1){
			// The range is inclusive: (3, 6) yields frames 3, 4, 5, 6. If y is below x nothing is
			// added and curSequence[0] below throws.
			for(int i=(int)seq.x; i<=(int)seq.y; i++){
				curSequence.Add(i);
			}
			//grant it was empty
			if(curSequence.Count <= 1 && (int)seq.x == (int)seq.y){
				curSequence.Add((int)seq.x);
				curSequence.Add((int)seq.x);
				curSequence.Add((int)seq.x);
				curSequence.Add((int)seq.x);
			}
		}
		GotoAndPlay( curSequence[0] );
	}


	public void GotoAndPlay(int frameNumber){
		m_currentFrame = frameNumber;
		VerifyCurrentFrameNumber();
		RenderFrame(m_currentFrame);

		Play();
	} 
	
	public void GotoAndStop(int frameNumber) {
		m_currentFrame = frameNumber;
		VerifyCurrentFrameNumber();
		RenderFrame(m_currentFrame);
		Stop();
	}

	public void GoToFrameLabel(string labelStr) {

		// Label index equals frame number, so labels must line up with startUVs; an unknown label
		// goes to frame 0, and play state and curSequence stay as they were.
		int foundIndex = 0;
		if(labels.Contains(labelStr)){
			for(int i = 0; i < labels.Count; i++){
				if(labels[i].Equals(labelStr)){
					foundIndex = i;
					break;
				}
			}
		}


		m_currentFrameLabel = labels[foundIndex];
		m_currentFrame = foundIndex;

		RenderFrame( m_currentFrame );
	}

	private void GotoFrameNumber(int frameNumber) {
		VerifyCurrentFrameNumber();
		m_currentFrame = frameNumber;
		m_currentFrameLabel = labels[frameNumber];
	}
	
	private int FixFrameNumber(int frameNumber) {
		int fixedNumber = 0;
		if(frameNumber >= m_totalFrames){
			fixedNumber = 0;
		}
		if(frameNumber < 0){
			fixedNumber = 0;
		}
		m_currentFrameLabel = labels[frameNumber];
		
		return fixedNumber;
	}



	/// <summary>
	/// An empty name resumes the loaded sequence; any other name loads that sequence, which starts
	/// playback through GotoAndPlay.
	/// </summary>
	public void Play( string seq = "" )
	{
		if( seq ==  string.Empty){
			if(curSequence.Count > 0){
					
				m_playing = true;

			} else {
				Debug.LogError("Play FAILED. sequence empty " + this.gameObject.name);
			}
		} else {

			LoadSequenceFromName( seq );
		}
	} 

	public void PlayFromIndex( int seq ){
		if(seq < 0){
			if(curSequence.Count > 0){
				
				m_playing = true;

			} else {
				Debug.LogError("Play FAILED. sequence empty " + this.gameObject.name);
			}
		} else {
			
			LoadSequenceFromIndex( seq );
		}
	}

	public void Stop()
	{
		m_playing = false;
	} 
	
	public void NextFrame()
	{
		if(curSequence.Count < 1){
			Stop();
			Debug.LogError("STOPPING ANIMATION ON " + this.gameObject.name);
			return;
		}

		if(m_currentFrame >= curSequence[curSequence.Count-1]){

            // The queued sequence has just finished its first full pass: clear the state and
            // report -2.
            if(queuedSequenceID == -2){
                queuedSequenceID = -1;
                if (seqDoneCallback != null)
                {
                    seqDoneCallback(-2);
                }
            }

            // Starts the queued sequence, rendering its first frame, and reports -1; the loop
            // check is skipped on this pass.
            if (queuedSequenceID > -1){
                PlayFromIndex(queuedSequenceID);
                queuedSequenceID = -2;

                if (seqDoneCallback != null)
                {
                    seqDoneCallback(-1);
                }
            }
			else if(!m_loop){
				Stop();
			}

            // After a switch this is the new sequence's first frame. After Stop the index still
            // rewinds, but the last rendered frame stays on screen because Update no longer
            // renders.
            m_currentFrame = curSequence[0];
		} else {
			m_currentFrame++;
		}
		m_currentFrameLabel = labels[m_currentFrame];
	} 
	
	public void PrevFrame()
	{
		m_currentFrame--;
		if(m_currentFrame < curSequence[0]){
			m_currentFrame = curSequence[curSequence.Count-1];
			if(!m_loop){
				Stop();
			}
		}
		m_currentFrameLabel = labels[m_currentFrame];
	} 

	public void VerifyCurrentFrameNumber()
	{
		// Frames past the end wrap to the first and frames before the start wrap to the last: for
		// 3 to 6, frame 9 becomes 3 and frame 1 becomes 6.
		if(curSequence.Count > 0 && m_currentFrame > curSequence[curSequence.Count-1]){
			m_currentFrame = curSequence[0];
		}
		
		if(curSequence.Count > 0 && m_currentFrame < curSequence[0]){
			m_currentFrame = curSequence[curSequence.Count-1];
		}
		m_currentFrameLabel = labels[m_currentFrame];
	}

    public void QueuePlayFromIndex(int seq)
    {
        if (seq > -1)
        {
            queuedSequenceID = seq;
        }
    }

    public void QueuePlay(string seq = "")
    {
        // An empty name queues nothing; it resumes the loaded sequence at once, as Play() does.
        if (seq == string.Empty)
        {
            if (curSequence.Count > 0)
            {

                m_playing = true;

            }
            else
            {
                Debug.LogError("Play FAILED. sequence empty " + this.gameObject.name);
            }
        }
        else
        {
            queuedSequenceID = SequenceNameToIndex( seq );
        }
    } 

	public void RenderFrame( int frameNumber ){
		texCoord.x = startUVs[frameNumber].x;
		// startUVs hold each frame's top-left corner with v pointing up, so the offset moves down
		// by the height: start (0.25, 0.75) and size (0.25, 0.5) give offset (0.25, 0.25) and
		// scale (0.25, 0.5).
		texCoord.y = startUVs[frameNumber].y - dimenUVs[frameNumber].y ;
		texScale.x = dimenUVs[frameNumber].x;
		texScale.y = dimenUVs[frameNumber].y;
		
		m_material.mainTextureOffset = texCoord;
		m_material.mainTextureScale = texScale;
		
		if(m_scaleToAspect){
			if(!m_flipScale){
				// The object is scaled by the frame's UV size, so startScale (2, 2, 1) with that
				// frame becomes (0.5, 1, 1); m_flipScale swaps the two factors and m_flipX forces
				// x negative.
				sca.x = startScale.x * texScale.x;
				sca.y = startScale.y * texScale.y;
			} else {
				sca.x = startScale.x * texScale.y;
				sca.y = startScale.y * texScale.x;
			}
			sca.z = startScale.z;
			if(m_flipX){
				sca.x = Mathf.Abs(sca.x) * -1.0f;
			}
			transform.localScale = sca;
		}

        if (m_floorAndUseRegisPt)
        {
            transform.localPosition = Vector3.zero;
            pos = Vector3.zero;
            pos.x = pos.x + m_regisPointOffset.x;
            // Raises the object by half its scaled height plus the registration offset; sca holds
            // the last scale computed above, Vector3.one until one is computed.
            pos.y = pos.y + ((sca.y * 0.5f) + m_regisPointOffset.y);
            pos.z = pos.z + m_regisPointOffset.z;
            transform.localPosition += pos;
        }
	}
} 
