/*
 * Plays a particle effect and a sound whenever a collider enters this trigger. Start creates an
 * AudioSource if only a clip was given, and the particle calls run only when fx_explode is set.
 * With clipIsGameObj, the effect's object is switched on before playing and off again in
 * ResetParticle.
 */
using UnityEngine;

public class RMXVFX_TriggerImpact : MonoBehaviour {
	public ParticleSystem fx_explode;
	public AudioSource audSrc;
	public AudioClip audFXClip;
	public bool clipIsGameObj = false;
	
	private bool m_ready = true;
	
	// Use this for initialization
	void Start () 
	{
		if( audSrc == null && audFXClip != null )
		{
			audSrc = gameObject.AddComponent<AudioSource>();
            audSrc.playOnAwake = false;
			audSrc.clip = audFXClip;
			if( audSrc == null )
			{
				m_ready = false;
			}
		}
		
		if( fx_explode == null )
		{
			m_ready = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter( Collider other)
	{
		PlayFXparticle();
		PlayFXSound();
	}
	
	public void PlayFXparticle()
	{
		if( m_ready )
		{
			if( clipIsGameObj )
			{
				fx_explode.gameObject.SetActive(true);
			}
			fx_explode.Play();
		}
	}
	
	//audio
	//need to pass number of objects
	public void PlayFXSound(int impactCnt = 1)
	{
		if( audSrc != null && audFXClip != null )
		{
			audSrc.clip = audFXClip;
			audSrc.Play();
			// Pitch rises by 0.1 per impact, so an impactCnt of 3 gives 1.3.
			audSrc.pitch = 1.0f + (impactCnt * 0.1f);
		}
	}
	
	public void ResetParticle()
	{
		if( m_ready )
		{
			fx_explode.Stop();
			if( clipIsGameObj )
			{
				fx_explode.gameObject.SetActive(false);
			}
		}
		
	}
}
