/*
 * Plays game sounds on a main AudioSource and interface sounds on a second one. Start finds or
 * adds both sources and sets each one it gets to ignore listener pause, so they keep playing while
 * the audio listener is paused. PlaySound picks one of three clips at random when all three are
 * given. m_ready becomes false when either source cannot be obtained, which silences every play
 * method.
 */
using UnityEngine;

public class BELREBEX_SoundManager : MonoBehaviour {

	public AudioSource audSrc;
	public AudioClip audFXClip;
	public AudioSource audSrcUI;

	
	public bool m_ready = true;
	
	void Start () {
	
		FindAudSrc();
	}
	
	void Update () {
				
	}
	
	
	public void PlaySound(AudioClip audClip, AudioClip audClipB = null, AudioClip audClipC = null) {
	
		int m_cnt = 0;
		
		if(m_ready&&(audClip != null)) {

			if((audClipB != null)&&(audClipC != null)) {

				// Random.Range with int bounds excludes the upper bound, so this yields 1, 2 or 3
				// with equal odds.
				m_cnt = Random.Range(1, 4);

				switch(m_cnt) {

					case 1: audSrc.clip = audClip; break;
					case 2: audSrc.clip = audClipB; break;
					case 3: audSrc.clip = audClipC; break;

				}				

			} else {
				
				audSrc.clip = audClip;

			}
			
			audSrc.pitch = 1f;
			audSrc.Play();
			
		}
	}
	
	public void PlayUISound(AudioClip audClip) {
	
		if(m_ready&&(audClip != null)) {

			audSrcUI.clip = audClip;
			audSrcUI.Play();
			
		}
	}

	public void PlayFXSound(int impactCnt = 1) {
	
		if(m_ready&&(audFXClip != null)) {
			
			audSrc.clip = audFXClip;
			audSrc.Play();
			audSrc.pitch = 1f + impactCnt*0.1f;
		}
	}

	public void FindAudSrc() {
	
		if(audSrc == null) {
		
			audSrc = GetComponent<AudioSource>();
			if(audSrc == null) {
				audSrc = gameObject.AddComponent<AudioSource>();
				if(audSrc == null) {
					m_ready = false;
				}
			}
		}
		
		if(audSrcUI == null) {
		
			// The UI source is the first AudioSource on this object or its children that is not
			// the main source; if none qualifies, a new one is added.
			foreach(AudioSource src in GetComponentsInChildren<AudioSource>()) {
				if(audSrcUI == null && src != audSrc) { audSrcUI = src; }
			}
			if(audSrcUI == null) {
				audSrcUI = gameObject.AddComponent<AudioSource>();
				if(audSrcUI == null) {
					m_ready = false;
				}
			}
		}
		
		if(audSrc != null) {
		
			audSrc.ignoreListenerPause = true;
		
		}
		
		if(audSrcUI != null) {
		
			audSrcUI.ignoreListenerPause = true;
		
		}
	}
	
	public void SetVolumeLevel(float newVal) {
		float l_newVal = Mathf.Clamp01(newVal);
		
		if(audSrc != null) {
		
			audSrc.volume = l_newVal;
		
		} else {
		
			FindAudSrc();
			audSrc.volume = l_newVal;

		}
		
		if(audSrcUI != null) {
		
			audSrcUI.volume = l_newVal;
		
		} else {
		
			FindAudSrc();
			audSrcUI.volume = l_newVal;
		}
	}
	
}
