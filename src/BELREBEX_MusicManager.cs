/*
 * Plays clips through one AudioSource, which Start takes from this object or adds to it. m_ready
 * goes false only if no source can be obtained, and then both play methods do nothing.
 */
using UnityEngine;

public class BELREBEX_MusicManager : MonoBehaviour {

	public AudioSource audSrc;
	public AudioClip audFXClip;
	
	public bool m_ready = true;
	
	void Start () {
	
		FindAudSrc();
	}
	
	void Update () {
				
	}
	
	
	public void PlaySound(AudioClip audClip) {
	
		if(m_ready&&(audClip != null)) {

			audSrc.clip = audClip;
			audSrc.pitch = 1f;
			audSrc.Play();
			
		}
	}

	public void PlayFXSound(int impactCnt = 1) {
	
		if(m_ready&&(audFXClip != null)) {
			
			audSrc.clip = audFXClip;
			audSrc.Play();
			// Pitch rises by 0.1 per impact, so impactCnt 3 gives 1.3.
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
	}
	
	public void SetVolumeLevel(float newVal) {
		// Volume is clamped to 0..1, so 1.5 becomes 1.
		float l_newVal = Mathf.Clamp01(newVal);
		
		if(audSrc != null) {
		
			audSrc.volume = l_newVal;
		
		} else {
		
			FindAudSrc();
			audSrc.volume = l_newVal;
		}
	}
	
}
