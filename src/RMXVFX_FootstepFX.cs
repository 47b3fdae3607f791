/*
 * Holds one foot's particle effect and sound, configured from outside through SetupFX. Start finds
 * or adds an AudioSource and, if a "SoundManager" object has a BELREBEX_SoundManager, uses its
 * audSrc volume as this source's volume. PlayFX and PlaySound do nothing until isSetup is true.
 */
using UnityEngine;

public class RMXVFX_FootstepFX : MonoBehaviour 
{
	public GameObject footStepFX;
	public ParticleSystem fx_footStep;
	public bool isSetup;
	public RMXDATA_CollisionFXType collisionType;
	public AudioClip audClip;
	public AudioSource audSrc;
	public AudioSource globalAudSrc;

	void Start () 
	{
		if(audSrc==null)
		{
			audSrc = GetComponent<AudioSource>();
			if(audSrc==null)
			{
				audSrc = gameObject.AddComponent<AudioSource>();
			}
		}

		if(globalAudSrc==null)
		{
			// Looked up by object name, so the sound manager object must be named exactly this.
			GameObject globalObj = GameObject.Find("SoundManager");
			BELREBEX_SoundManager belrebexSoundManager = null;
			if(globalObj!=null)
			{
				belrebexSoundManager = globalObj.GetComponent<BELREBEX_SoundManager>();
				if(belrebexSoundManager!=null)
				{
					globalAudSrc = belrebexSoundManager.audSrc;
					if(audSrc!=null)
					{
						audSrc.volume = globalAudSrc.volume;
					}
				}
			}
		}
	}
	
	void Update () 
	{
	
	}
	
	public void SetupFX(GameObject fxGO, RMXDATA_CollisionFXType colType, AudioClip audClp = null)
	{
		// Re-setup happens only when the surface type changes or no particle system exists yet;
		// the same type with an existing effect is ignored.
		if(collisionType != colType || fx_footStep == null)
		{	
			// True when a new prefab is given or an effect already exists; cleared below if the
			// new instance has no ParticleSystem.
			isSetup = fxGO != null || fx_footStep != null;
			collisionType = colType;
			if(audClp!=null)
			{
				audClip = audClp;
			}

			if(fxGO!=null)
			{
				footStepFX = Instantiate(fxGO);
				footStepFX.transform.parent = transform;
				footStepFX.transform.localPosition = Vector3.zero;
				fx_footStep = footStepFX.GetComponent<ParticleSystem>();
				
				
				if(fx_footStep == null)
				{
					isSetup = false;
				}
			}
		}
	}
	
	
	public void PlayFX()
	{
		if(isSetup)
		{
			fx_footStep.gameObject.SetActive(true);
			// Stop then Play restarts the effect from the beginning.
			fx_footStep.Stop();
			fx_footStep.Play();
		}
	}

	public void PlaySound()
	{
		if(isSetup)
		{
			if(audClip!=null && audSrc!=null)
			{
				if(globalAudSrc!=null)
				{
					// The global volume is read on every play, so later volume changes apply.
					audSrc.volume = globalAudSrc.volume;
				}
				audSrc.clip = audClip;
				audSrc.PlayOneShot(audClip);
			}
		}
	}
}
