/*
 * Controls the HUD's framing and on-screen effects. Each SwitchTo method applies one aspect-ratio
 * preset: it places letterBoxTop and letterBoxBtm at +y and -y and sets hud.hudCam's orthographic
 * size and camUI3D's field of view from the preset's w. Start looks up camUI3D by name when it is
 * unassigned, then hides the push effect, control hints and spinner, so those references must
 * already be set. The Setup methods add the BELREBEX_SCRNFX_Half and BELREBEX_SCRNFX_Bend
 * components when none is referenced, and the Enable and Disable methods toggle them. The class
 * also handles the button-push particles, control-mode hints, capture blocker and a single lazily
 * created video overlay.
 */
using UnityEngine;

public class SQ_HUD_OnScreenVFX : MonoBehaviour 
{
	public SQ_HUD			hud;
	
	public Camera			camUI3D;
	public BELREBEX_SCRNFX_Half 	camHalfRes;
	public BELREBEX_SCRNFX_Bend 	camTVBendFX;
	
	public GameObject		uiVidCaptureBlocker;
	
	public ParticleSystem 	uiButtonPushFX;
	public GameObject		uiLoadingAnimGO;
	
	public GameObject		uiControlTap;
	public GameObject		uiControlController;
	public GameObject		uiControlKeyboard;
	
	public GameObject		letterBoxTop;
	public GameObject		letterBoxBtm;
	
	public GameObject		videoOverlayPrefab;
	public GameObject		uiVideoOverlay;
	
	/// <summary>
	/// Reused position for the push effect. Its z is taken from this object in Start, and its x and
	/// y from the pushed object.
	/// </summary>
	public Vector3	pos = Vector3.zero;
	/// <summary>
	/// Presets are (x, y, z, w). x and z place both bars, y is the top bar's height and its
	/// negation the bottom bar's, and w is the orthographic size, with w * 10 as the field of view.
	/// </summary>
	public Vector4	portraitOffset		= new Vector4(0.0f, 4.34f, 0.44f, 9.61f);	// 1 : 2.2
	public Vector4	fourByThreeOffset	= new Vector4(0.0f, 4.18f, 0.44f, 4.55f);	// 4 : 3
	public Vector4	threeByTwoOffset	= new Vector4(0.0f, 4.155f, 0.44f, 4.10f);	// 3 : 2
	public Vector4	sixteenByTenOffset	= new Vector4(0.0f, 4.17f, 0.44f, 3.85f);	// 16 : 10
	public Vector4 	sixteenByNineOffset	= new Vector4(0.0f, 4.155f, 0.44f, 3.55f);	// 16 : 9
	/// <summary>
	/// Same numbers as the 16:9 preset, but SwitchToTwoByOne does not truncate the field of view,
	/// so it gets 35.5 where SwitchToSixteenByNine gets 35.
	/// </summary>
	public Vector4 	twoByOneOffset	= new Vector4(0.0f, 4.155f, 0.44f, 3.55f);	// 2 : 1
	
	void Start() 
	{
		if (camUI3D == null)
		{
			// The name lookup runs only when no camera was assigned. The effect components are
			// fetched only here, and they stay null if the camera lacks them until SetupHalfRes or
			// SetupTVBender adds them.
			GameObject belrebexGUI3Dcamera = GameObject.Find("RMXGUI_3Dcamera3D");
			if (belrebexGUI3Dcamera != null)
			{
				camUI3D 	= belrebexGUI3Dcamera.GetComponent<Camera>();
				camHalfRes	= camUI3D.GetComponent<BELREBEX_SCRNFX_Half>();
				camTVBendFX = camUI3D.GetComponent<BELREBEX_SCRNFX_Bend>();
			}
		}
		
		pos.z = transform.position.z;
		
		HideButtonPushFX();
		HideControlMode();
		HideLoadingSpinner();
	}
	
	void Update() 
	{
		
	}
	
	public void SwitchToPortrait()
	{
		// Set Offsets
		Vector3 newPos = Vector3.zero;
		newPos.x = portraitOffset.x; newPos.y = portraitOffset.y; newPos.z = portraitOffset.z;
		letterBoxTop.transform.localPosition = newPos;
		newPos.y = -portraitOffset.y;
		letterBoxBtm.transform.localPosition = newPos;
		
		// Set Camera Settings
		hud.hudCam.orthographicSize = portraitOffset.w;
		// There is no int cast here, so portrait gets 96.1.
		camUI3D.fieldOfView = (portraitOffset.w * 10);
	}
	
	public void SwitchToFourByThree()
	{
		// Set Offsets
		Vector3 newPos = Vector3.zero;
		newPos.x = fourByThreeOffset.x; newPos.y = fourByThreeOffset.y; newPos.z = fourByThreeOffset.z;
		letterBoxTop.transform.localPosition = newPos;
		newPos.y = -fourByThreeOffset.y;
		letterBoxBtm.transform.localPosition = newPos;
		
		// Set Camera Settings
		hud.hudCam.orthographicSize = fourByThreeOffset.w;
		camUI3D.fieldOfView = (fourByThreeOffset.w * 10);
	}
	
	public void SwitchToThreeByTwo()
	{
		// Set Offsets
		Vector3 newPos = Vector3.zero;
		newPos.x = threeByTwoOffset.x; newPos.y = threeByTwoOffset.y; newPos.z = threeByTwoOffset.z;
		letterBoxTop.transform.localPosition = newPos;
		newPos.y = -threeByTwoOffset.y;
		letterBoxBtm.transform.localPosition = newPos;
		
		// Set Camera Settings
		hud.hudCam.orthographicSize = threeByTwoOffset.w;
		camUI3D.fieldOfView = (int)(threeByTwoOffset.w * 10);
	}
	
	public void SwitchToSixteenByTen()
	{
		// Set Offsets
		Vector3 newPos = Vector3.zero;
		newPos.x = sixteenByTenOffset.x; newPos.y = sixteenByTenOffset.y; newPos.z = sixteenByTenOffset.z;
		letterBoxTop.transform.localPosition = newPos;
		newPos.y = -sixteenByTenOffset.y;
		letterBoxBtm.transform.localPosition = newPos;
		
		// Set Camera Settings
		hud.hudCam.orthographicSize = sixteenByTenOffset.w;
		// The int cast truncates: 3.85 * 10 = 38.5 becomes 38. The 3:2 and 16:9 presets are
		// truncated the same way.
		camUI3D.fieldOfView = (int)(sixteenByTenOffset.w * 10);
	}
	
	public void SwitchToSixteenByNine()
	{
		// Set Offsets
		Vector3 newPos = Vector3.zero;
		newPos.x = sixteenByNineOffset.x; newPos.y = sixteenByNineOffset.y; newPos.z = sixteenByNineOffset.z;
		letterBoxTop.transform.localPosition = newPos;
		newPos.y = -sixteenByNineOffset.y;
		letterBoxBtm.transform.localPosition = newPos;
		
		// Set Camera Settings
		hud.hudCam.orthographicSize = sixteenByNineOffset.w;
		camUI3D.fieldOfView = (int)(sixteenByNineOffset.w * 10);
	}
	
	public void SwitchToTwoByOne()
	{
		// Set Offsets
		Vector3 newPos = Vector3.zero;
		newPos.x = twoByOneOffset.x; newPos.y = twoByOneOffset.y; newPos.z = twoByOneOffset.z;
		letterBoxTop.transform.localPosition = newPos;
		newPos.y = -twoByOneOffset.y;
		letterBoxBtm.transform.localPosition = newPos;
		
		// Set Camera Settings
		hud.hudCam.orthographicSize = twoByOneOffset.w;
		camUI3D.fieldOfView = (twoByOneOffset.w * 10);
	}
	
	public void ShowUIBlocker()
	{
		if (uiVidCaptureBlocker != null)
		{
			uiVidCaptureBlocker.gameObject.SetActive(true);
		}
	}
	
	public void HideUIBlocker()
	{
		if (uiVidCaptureBlocker != null)
		{
			uiVidCaptureBlocker.gameObject.SetActive(false);
		}
		
		// Logs on every call, even when no blocker is assigned.
		Debug.Log(">>>> hiding video capture blocker");
	}
	
	public void PlayButtonPushFX(GameObject go)
	{
		pos.x = go.transform.position.x;
		pos.y = go.transform.position.y;
		
		uiButtonPushFX.gameObject.SetActive(true);
		uiButtonPushFX.gameObject.transform.position = pos;
		// Stopping before Play restarts the burst from its beginning even if the previous burst is
		// still running.
		uiButtonPushFX.Stop();
		uiButtonPushFX.Play();
	}
	
	public void HideButtonPushFX()
	{
		uiButtonPushFX.gameObject.SetActive(false);
		uiButtonPushFX.Stop();
	}
	
	public void ShowLoadingSpinner()
	{
		uiLoadingAnimGO.SetActive(true);
	}
	
	public void HideLoadingSpinner()
	{
		uiLoadingAnimGO.SetActive(false);
	}
	
	public void SetupHalfRes()
	{
		if (camHalfRes == null)
		{
			if (camUI3D == null)
			{
				GameObject belrebexGUI3Dcamera = GameObject.Find("RMXGUI_3Dcamera3D");
				if (belrebexGUI3Dcamera != null)
				{
					camUI3D = belrebexGUI3Dcamera.GetComponent<Camera>();
				}
			}
			
			if (camUI3D != null)
			{
				// Adds the component only when none is referenced. The camera is looked up by name
				// if needed, and nothing happens if it cannot be found.
				camHalfRes = camUI3D.gameObject.AddComponent<BELREBEX_SCRNFX_Half>();
			}
		}
	}
	
	public void EnableHalfRes()
	{
		if (camHalfRes!=null)
		{
			camHalfRes.enabled = true;
		}
	}
	
	public void DisableHalfRes()
	{
		if (camHalfRes!=null)
		{
			camHalfRes.enabled = false;
		}
	}
	
	public void SetupTVBender()
	{
		if (camTVBendFX == null)
		{
			if (camUI3D == null)
			{
				GameObject belrebexGUI3Dcamera = GameObject.Find("RMXGUI_3Dcamera3D");
				if (belrebexGUI3Dcamera != null)
				{
					camUI3D = belrebexGUI3Dcamera.GetComponent<Camera>();
				}
			}
			
			if (camUI3D != null)
			{
				camTVBendFX = camUI3D.gameObject.AddComponent<BELREBEX_SCRNFX_Bend>();
			}
		}
	}
	
	public void EnableTVBender()
	{
		if (camTVBendFX != null)
		{
			camTVBendFX.enabled = true;
			
			// Every enable writes these fixed settings, so if this runs after SetupVideoOverlay,
			// the scanLineFrequency of 0 set there is replaced by 1.
			camTVBendFX.bend 	= 		  3.25f;
			camTVBendFX.rgbOffset.x =	  0.001f;
			camTVBendFX.rgbOffset.y =	  0.0f;
			camTVBendFX.rgbOffset.z =	  0.001f;
			camTVBendFX.frequency   =	  0.0f;
			camTVBendFX.scanLineFrequency = 1.0f;
			camTVBendFX.imageZoom		  = 1.02f;
		}
	}
	
	public void DisableTVBender()
	{
		if (camTVBendFX != null)
		{
			camTVBendFX.enabled = false;
		}
	}
	
	public void UpdateControlMode()
	{
		if (hud == null)
		{
			return;
		}
		
		// Each listed mode shows exactly one hint. Any other value leaves the three objects as
		// they were.
		switch (hud.curControlMode)
		{
			case RMXGUI_ControlMode.KEYBOARD:
				uiControlTap.SetActive		(false);
				uiControlController.SetActive(false);
				uiControlKeyboard.SetActive	(true);
			break;
			
			case RMXGUI_ControlMode.CONTROLLER:
				uiControlTap.SetActive		(false);
				uiControlController.SetActive(true);
				uiControlKeyboard.SetActive	(false);
			break;
			
			case RMXGUI_ControlMode.TOUCH:
				uiControlTap.SetActive		(true);
				uiControlController.SetActive(false);
				uiControlKeyboard.SetActive	(false);
			break;
		}
	}
	
	public void HideControlMode()
	{
		uiControlTap.SetActive		(false);
		uiControlController.SetActive(false);
		uiControlKeyboard.SetActive	(false);
	}
	
	public void SetupVideoOverlay()
	{
		if (uiVideoOverlay == null)
		{
			// Created once and then reused. The position is set after parenting, so (0, 20, 1.82)
			// is in world space, while the 3.207 scale is relative to the HUD.
			uiVideoOverlay = Instantiate(videoOverlayPrefab, Vector3.zero, Quaternion.identity);
			uiVideoOverlay.transform.parent = hud.transform;
			uiVideoOverlay.layer			= hud.layerUI3D;
			
			uiVideoOverlay.transform.position = new Vector3(0, 20, 1.82f);
			
			uiVideoOverlay.transform.Rotate(Vector3.up, 180);
			
			uiVideoOverlay.transform.localScale = Vector3.one * 3.207f;
		}
		
		// Scan lines are turned off whenever this method runs, including when the overlay already
		// exists.
		if (camTVBendFX != null)
		{
			camTVBendFX.scanLineFrequency = 0.0f;
		}
	}
	
	public void ShowVideoOverlay()
	{
		if (uiVideoOverlay != null)
		{
			// Only the Renderer is toggled; the object stays active.
			uiVideoOverlay.GetComponent<Renderer>().enabled = true;
		}
	}
	
	public void HideVideoOverlay()
	{
		if (uiVideoOverlay != null)
		{
			uiVideoOverlay.GetComponent<Renderer>().enabled = false;
		}
	}
}
