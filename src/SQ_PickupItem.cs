/*
 * A pickup that shows its value in the scene and, while active, registers itself on any SQ_Player
 * that enters its trigger as that player's current pickup; leaving the trigger clears the
 * registration. Start adds audio if a clip is set, looks up mission control through the main
 * camera's HUD, stops the particle effects and makes sure a trigger BoxCollider exists, then shows
 * the item and its value. ShowAll and HideAll switch the renderers, the sine motion, the collider
 * and isActive together, and isActive decides whether OnTriggerEnter reacts at all.
 */
using UnityEngine;
using System;

public class SQ_PickupItem : MonoBehaviour 
{

	// Attach this script as a parent to a game object.
	public SQ_PickupItemType pickupItemType;
	public float value = 100.0f;//using this can do a number of things

	public bool isActive = true;
	
	bool m_pickedup = false;
	bool m_ready = true;

	public RMXVFX_Sine sineFunc;
	public Color valueTxtColor = Color.white;
	public BoxCollider bc;

	public TextMesh valueTxtMesh;
	public ParticleSystem fx_explode;
	public ParticleSystem fx_damage;

	public AudioSource audSrc;
	public AudioClip audFXClip;

	public SQ_MissionControl missionControl;
	public SQ_HUD hud;

	// Use this for initialization
	void Start () 
	{
		//check audio
		if( audSrc == null )
		{
			// An AudioSource is added only when a clip is assigned; with neither, PlayFXSound does
			// nothing.
			if( audFXClip != null )
			{
				audSrc = this.gameObject.AddComponent<AudioSource>();
				audSrc.playOnAwake = false;
				audSrc.clip = audFXClip;
			}
		}

		if( missionControl == null )
		{
			if( hud == null )
			{
				hud = Camera.main.GetComponent<SQ_HUD>();
			}

			if( hud != null )
			{
				missionControl = hud.missionControl;
				// m_ready is cleared only when a HUD is found but has no mission control; if no
				// HUD is found it stays true.
				if( missionControl == null )
				{
					m_ready = false;
				}
			}
		}

		if( fx_explode )
		{
			fx_explode.Stop();
		}

		if( fx_damage )
		{
			fx_damage.Stop();
		}

		if (valueTxtMesh != null) 
		{
			// The value text is hidden here, but SetPickupValue at the end of Start turns it back
			// on whenever a text mesh is assigned.
			valueTxtMesh.GetComponent<Renderer>().enabled = false;
		}

		if (sineFunc == null) 
		{
			sineFunc = this.gameObject.GetComponentInChildren<RMXVFX_Sine>();
		}

		if (bc == null) 
		{
			bc = this.gameObject.GetComponentInChildren<BoxCollider>();
			if( bc == null )
			{
				bc = this.gameObject.AddComponent <BoxCollider>();
			}
			// Only a collider found or added here is made a trigger; an assigned bc keeps its own
			// setting.
			bc.isTrigger = true;
		}

		if (isActive) 
		{
			ShowAll();
		}

		//start
		SetPickupValue ();
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void SetPickupValue()
	{
		if (valueTxtMesh != null) 
		{
			// value is a float, so 100 is shown as "100" and 12.5 as "12.5".
			valueTxtMesh.text = value.ToString ();
			valueTxtMesh.GetComponent<Renderer>().enabled = true;
		}

	}

	void OnTriggerEnter(Collider other)
	{
		//do stuff to the payer or airball
		SQ_Player player = null;

		// HideAll clears isActive, so a hidden pickup never registers itself on a player.
		if (isActive) 
		{
			if (other != null ) 
			{
				player = other.GetComponent<SQ_Player>();
				if( player != null )
				{
					// A new popcorn text component is added on every entry, so entering three
					// times leaves three on this object.
					RMXVFX_PopcornTextMesh valText = this.gameObject.AddComponent<RMXVFX_PopcornTextMesh>();
					valText.Initialize(transform, Camera.main, value.ToString(), valueTxtMesh, valueTxtColor, 0.4f);
					player.isOverPickupItem = true;
					player.curPickupItem = this;
				}
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other != null) 
		{
			SQ_Player player = other.GetComponent<SQ_Player>();
			if( player != null )
			{
				// Exit clears the player's pickup whatever isActive is and whichever item the
				// player had registered.
				player.isOverPickupItem = false;
				player.curPickupItem = null;
			}
		}
	}

	public void PlayFXSound(int impactCnt = 1)
	{
		if (audSrc != null) 
		{
			if (audFXClip != null) 
			{
				audSrc.clip = audFXClip;
				audSrc.Play();
				
				// The pitch grows by 0.1 per impact: the default of 1 gives 1.1 and 3 gives 1.3.
				audSrc.pitch = 1.0f + impactCnt * 0.1f;
			}
		}
	}

	public void ResetPickupItem()
	{
		if (fx_explode != null) 
		{
			fx_explode.Stop();
			fx_explode.gameObject.SetActive(false);

			// The item's own renderer is hidden only when an explode effect is assigned.
			if( this.GetComponent<Renderer>() != null )
			{
				this.GetComponent<Renderer>().enabled = false;
			}
		}

		if (isActive) 
		{
			ShowAll();
		}

		//start
		SetPickupValue ();
		
		m_pickedup = false;
	}

	public void PlayFXparticle()
	{
		if (fx_explode != null) 
		{
			fx_explode.gameObject.SetActive(true);
			fx_explode.Play();
		}
	}

	public void ShowAll()
	{
		//JUST USING RENDERERS
		Renderer[] childrenObjs;
		childrenObjs = this.gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer child in childrenObjs) 
		{
			// The root renderer is skipped, so it keeps its state; renderers whose name ends in
			// "TXT" are switched off.
			if( child != this.GetComponent<Renderer>() )
			{
				child.enabled = true;
			}

			if( child.gameObject.name.EndsWith("TXT") )
			{
				child.enabled = false;
			}
		}

		//show script stuff
		if (sineFunc != null) 
		{
			sineFunc.enabled = true;
		}

		if (bc != null) 
		{
			bc.enabled = true;
		}


		isActive = true;
	}

	public void HideAll( bool everything = true )
	{
		Renderer[] childrenObjs;
		childrenObjs = this.gameObject.GetComponentsInChildren<Renderer>();
		if (everything) 
		{
			foreach (Renderer child in childrenObjs) 
			{
				child.enabled = false;
			}
		} 
		else
		{
			foreach (Renderer child in childrenObjs) 
			{
				child.enabled = false;
				// A partial hide leaves the "TXT" renderers visible while every other renderer is
				// hidden.
				if( child.gameObject.name.EndsWith("TXT") )
				{
					child.enabled = true;
				}
			}
		}

		//hide script stuff
		if (sineFunc != null) 
		{
			sineFunc.enabled = false;
		}

		if (bc != null) 
		{
			bc.enabled = false;
		}

		isActive = false;
	}



}
