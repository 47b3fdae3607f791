/*
 * Drives a 3D button that swaps meshes, scale, text case and color between Up, Over, Down,
 * Disabled and Hidden, and reports each change to optional int callbacks. Awake adds an enlarged
 * trigger BoxCollider and applies the inspector's starting state. Mouse input comes through
 * OnMouseDown and OnMouseUp, while touch input is polled in Update by raycasting from the HUD
 * camera when useMouse is off. The Up, Down and Over setters do nothing while Hidden, so only
 * SetEnabledUp or SetBtnDisabled leave that state. SetBtnDown also sets the shared HUD's
 * uiInteract flag.
 */
using System;
using UnityEngine;

public class RMXGUIButton : MonoBehaviour {
	public RMXGUIButtonStates buttonState;

	[Tooltip("Used for navigating a set of disabled buttons")]
	public RMXGUIButtonStates lockState;

	[Tooltip("Used for checking if in a set of buttons")]
	public int setID;

	public GameObject upMesh;

	public GameObject downMesh;

	public GameObject overMesh;

	private BoxCollider bxc;

	public RMXGUI_HUD m_hud;

	public bool useMouseEnterExit = true;

	/// <summary>
	/// When true, every state setter dereferences both downMesh and overMesh, so both must be
	/// assigned.
	/// </summary>
	public bool usingMutlipleMesh = true;

	/// <summary>
	/// Uniform local scale applied in Down and Over; it replaces the original scale rather than
	/// multiplying it, so 0.9 gives (0.9, 0.9, 0.9) whatever the object's own scale.
	/// </summary>
	public float scaleToDown = 1f;

	public bool persistentUpMesh;

	/// <summary>
	/// Colors this object's material instead of upTextMesh; the material is only fetched in Awake,
	/// so this must be set before then.
	/// </summary>
	public bool colorThisMesh;

	public TextMesh upTextMesh;

	private Vector3 originalScale = Vector3.one;

	private Vector3 moddedScale = Vector3.one;

	public Color textUpColorUp = Color.white;

	public Color textUpColorOver = Color.white;

	public Color textUpColorDown = Color.white;

	public Color textUpColorDisabled = Color.grey;

	public bool lowerCaseToggle;

	public int infoInt;

	/// <summary>
	/// Set once a touch lands on this button; while true, Update stops scanning touches until every
	/// finger lifts.
	/// </summary>
	private bool tapped;

	public RMXGUIButton controller_above;
	public RMXGUIButton controller_below;
	public RMXGUIButton controller_left;
	public RMXGUIButton controller_right;

	#region callback
	/// <summary>
	/// Each callback receives a RMXGUIButtonEventState value cast to int; a null callback means no
	/// notification.
	/// </summary>
	private BELREBEXCallback.CallbackInt upCallback;
	private BELREBEXCallback.CallbackInt downCallback;
	private BELREBEXCallback.CallbackInt overCallback;
	#endregion
	private Material m_material;

	public bool useMouse = true;

	public bool tapOnly = true;

	private void Awake() {
		// A freshly added BoxCollider fits the renderer's bounds; this widens x and y by 5% (a 2
		// by 1 box becomes 2.1 by 1.05) and flattens depth to 0.1.
		bxc = base.gameObject.AddComponent<BoxCollider>();
		bxc.size = new Vector3(bxc.size.x * 1.05f, bxc.size.y * 1.05f, 0.1f);
		bxc.isTrigger = true;
		// Captured before any setter changes scale, so every non-pressed state can restore it.
		originalScale = new Vector3(base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
		moddedScale = new Vector3(scaleToDown, scaleToDown, scaleToDown);

		if (colorThisMesh) {
			m_material = base.gameObject.GetComponent<Renderer>().material;
		}
		this.tapped = false;
		// A Hidden inspector state falls into SetBtnUp, which then does nothing. Awake runs before
		// Start, so a text mesh found by Start's fallback is not used for this first look.
		if (buttonState == RMXGUIButtonStates.Disabled) {
			SetBtnDisabled(true, RMXGUIButtonStates.Up);
		} else {
			SetBtnUp(true, RMXGUIButtonStates.Up);
		}
	}

	private void Start() {
		// Falls back to a TextMesh on this object when text case toggling is wanted but none was
		// assigned.
		if (lowerCaseToggle && upTextMesh == null) {
			upTextMesh = base.GetComponent<TextMesh>();
		}
	}

	private void Update() {
		if (!useMouse) {
			if (!tapped && buttonState != RMXGUIButtonStates.Disabled) {
				for (int i = 0; i < Input.touches.Length; i++) {
					// Ended and Canceled touches are skipped so a lifting finger does not press
					// the button.
					if (Input.touches [i].phase != TouchPhase.Ended && Input.touches [i].phase != TouchPhase.Canceled) {
						RaycastHit raycastHit;
						Ray ray = m_hud.hudCam.ScreenPointToRay (Input.GetTouch (i).position);

						Debug.DrawRay (ray.origin, ray.direction, Color.red, 100f, false);
						if (Physics.Raycast (ray, out raycastHit)) {
							// A hit counts as this button when the collider's object name equals
							// this object's name, so buttons sharing a name respond to each
							// other's touches.
							if (raycastHit.collider != null && raycastHit.collider.name == base.gameObject.name) {
								Debug.Log ("[" + i + "]" + Input.touches [i].position);
								SetBtnDown ();
								tapped = true;
							}
						} else if (!tapped) {
							SetBtnUp ();
							tapped = false;
						}
					}
				}
			}
			// Release happens only when no fingers remain, so dragging off the button keeps it
			// Down until all touches end.
			if (Input.touchCount == 0) {
				if (tapped && buttonState != RMXGUIButtonStates.Disabled) {
					SetBtnUp ();
				}
				tapped = false;
			}
		}
	}

	public void PassCallbacks(BELREBEXCallback.CallbackInt callbackUpFunction, BELREBEXCallback.CallbackInt callbackDownFunction, BELREBEXCallback.CallbackInt callbackOverFunction) {
		upCallback = callbackUpFunction;
		downCallback = callbackDownFunction;
		overCallback = callbackOverFunction;
	}

	/// <summary>
	/// Must be called, or m_hud set in the inspector, before touch polling or SetBtnDown, both of
	/// which dereference it.
	/// </summary>
	public void PassHUD(RMXGUI_HUD theHUD) {
		m_hud = theHUD;
	}

	//2015-07-07 if you encounter something not being responsive, it is probably because usemouse has been left checked and not unchecked
	private void OnMouseUp() {
		// Unity sends OnMouseUp to the collider the press began on, even if the release is
		// elsewhere; Disabled and Hidden buttons ignore it.
		if (buttonState == RMXGUIButtonStates.Disabled) {
			return;
		}
		if (buttonState == RMXGUIButtonStates.Hidden) {
			return;
		}
		if (useMouse) {
			SetBtnUp(true, RMXGUIButtonStates.Up);
		}
	}

	private void OnMouseDown() {
		if (buttonState == RMXGUIButtonStates.Disabled) {
			return;
		}
		if (buttonState == RMXGUIButtonStates.Hidden) {
			return;
		}
		if (useMouse) {
			SetBtnDown(true, RMXGUIButtonStates.Up);
		}
	}

	/// <summary>
	/// Restores the resting look: base renderer on, down and over meshes off, original scale, up
	/// color. With the default ignoreLockstate of true lockState is untouched; pass false to store
	/// newLockState.
	/// </summary>
	public void SetBtnUp(bool ignoreLockstate = true, RMXGUIButtonStates newLockState = RMXGUIButtonStates.Up) {
		if (buttonState != RMXGUIButtonStates.Hidden) {
			base.GetComponent<Renderer>().enabled = true;
			if (usingMutlipleMesh) {
				if (downMesh == null) {
					Debug.LogError(base.gameObject.name + " is using multiple mesh but downMesh is not assigned.");
				}
				downMesh.GetComponent<Renderer>().enabled = false;
				overMesh.GetComponent<Renderer>().enabled = false;
			}

			if (lowerCaseToggle && upTextMesh != null) {
				upTextMesh.text = upTextMesh.text.ToUpper();
			}
			base.transform.localScale = originalScale;
			if (colorThisMesh) {
				m_material.SetColor("_Color", this.textUpColorUp);
			} else if (upTextMesh != null) {
				upTextMesh.color = this.textUpColorUp;
			}

			buttonState = RMXGUIButtonStates.Up;
			if (!ignoreLockstate) {
				lockState = newLockState;
			}
			if (upCallback != null) {
				upCallback((int)RMXGUIButtonEventState.Up);
			}
		}
	}

	public void SetBtnDown(bool ignoreLockstate = true, RMXGUIButtonStates newLockState = RMXGUIButtonStates.Up) {
		if (buttonState != RMXGUIButtonStates.Hidden) {
			
			// Multiple-mesh mode hides the base renderer and shows both down and over meshes
			// unless persistentUpMesh keeps it; single-mesh mode keeps the base visible and
			// lower-cases its text instead.
			if (usingMutlipleMesh) {
				if (downMesh == null) {
					Debug.LogError(base.gameObject.name + " is using multiple mesh but downMesh is not assigned.");
				}
				base.GetComponent<Renderer>().enabled = false;
				downMesh.GetComponent<Renderer>().enabled = true;
				overMesh.GetComponent<Renderer>().enabled = true;
				if (persistentUpMesh) {
					base.GetComponent<Renderer>().enabled = true;
				}
			} else {
				base.GetComponent<Renderer>().enabled = true;
				if (lowerCaseToggle && upTextMesh != null) {
					upTextMesh.text = upTextMesh.text.ToLower();
				}
			}
			// Only the second assignment takes effect; the pressed scale is the absolute
			// moddedScale.
			base.transform.localScale = originalScale;
			base.transform.localScale = moddedScale;
			if (colorThisMesh) {
				m_material.SetColor("_Color", this.textUpColorDown);
			} else if (upTextMesh != null) {
				upTextMesh.color = this.textUpColorDown;
			}
			buttonState = RMXGUIButtonStates.Down;
			if (!ignoreLockstate) {
				lockState = newLockState;
			}
			// Tells the HUD that a UI element took the press; RMXGUIValueBar checks this flag
			// before dragging.
			m_hud.uiInteract = true;
			if (downCallback != null) {
				downCallback((int)RMXGUIButtonEventState.Up);
			}
		}
	}

	/// <summary>
	/// Same visuals as SetBtnDown but with the over color and without touching the HUD flag.
	/// </summary>
	public void SetBtnOver(bool ignoreLockstate = true, RMXGUIButtonStates newLockState = RMXGUIButtonStates.Up) {
		if (buttonState != RMXGUIButtonStates.Hidden) {
			if (usingMutlipleMesh) {
				if (downMesh == null) {
					Debug.LogError(base.gameObject.name + " is using multiple mesh but downMesh is not assigned.");
				}
				base.GetComponent<Renderer>().enabled = false;
				downMesh.GetComponent<Renderer>().enabled = true;
				overMesh.GetComponent<Renderer>().enabled = true;
				if (persistentUpMesh) {
					base.GetComponent<Renderer>().enabled = true;
				}
			} else {
				base.GetComponent<Renderer>().enabled = true;
				if (lowerCaseToggle && upTextMesh != null) {
					upTextMesh.text = upTextMesh.text.ToLower();
				}
			}
			base.transform.localScale = originalScale;
			base.transform.localScale = moddedScale;
			if (colorThisMesh) {
				m_material.SetColor("_Color", this.textUpColorOver);
			} else if (upTextMesh != null) {
				upTextMesh.color = this.textUpColorOver;
			}
			buttonState = RMXGUIButtonStates.Over;
			if (!ignoreLockstate) {
				lockState = newLockState;
			}
			if (overCallback != null) {
				overCallback((int)RMXGUIButtonEventState.Up);
			}
		}
	}

	/// <summary>
	/// Unlike SetBtnUp this runs even from Hidden and also re-enables the collider, so it is the
	/// way to bring a hidden button back.
	/// </summary>
	public void SetEnabledUp(bool ignoreLockstate = true, RMXGUIButtonStates newLockState = RMXGUIButtonStates.Up) {
		base.GetComponent<Renderer>().enabled = true;
		if (usingMutlipleMesh) {
			if (downMesh == null) {
				Debug.LogError(base.gameObject.name + " is using multiple mesh but downMesh is not assigned.");
			}
			downMesh.GetComponent<Renderer>().enabled = false;
			overMesh.GetComponent<Renderer>().enabled = false;
			if (persistentUpMesh) {
				base.GetComponent<Renderer>().enabled = true;
			}
		}

		if (lowerCaseToggle && upTextMesh != null) {
			upTextMesh.text = upTextMesh.text.ToUpper();
		}
		base.transform.localScale = originalScale;
		if (colorThisMesh) {
			m_material.SetColor("_Color", this.textUpColorUp);
		} else if (upTextMesh != null) {
			upTextMesh.color = this.textUpColorUp;
		}

		bxc.isTrigger = true;
		bxc.enabled = true;
		buttonState = RMXGUIButtonStates.Up;
		if (!ignoreLockstate) {
			lockState = newLockState;
		}
		if (upCallback != null) {
			upCallback((int)RMXGUIButtonEventState.Enabled);
		}
	}

	/// <summary>
	/// Turns every renderer off and disables the collider, so neither mouse events nor touch
	/// raycasts reach it; text case and color are reset so SetEnabledUp shows the Up look.
	/// </summary>
	public void SetDisableHidden(bool ignoreLockstate = true, RMXGUIButtonStates newLockState = RMXGUIButtonStates.Up) {
		base.GetComponent<Renderer>().enabled = false;
		if (usingMutlipleMesh) {
			if (downMesh == null) {
				Debug.LogError(base.gameObject.name + " is using multiple mesh but downMesh is not assigned.");
			}
			downMesh.GetComponent<Renderer>().enabled = false;
			overMesh.GetComponent<Renderer>().enabled = false;
			if (persistentUpMesh) {
				base.GetComponent<Renderer>().enabled = false;
			}
		}
		if (lowerCaseToggle && upTextMesh != null) {
			upTextMesh.text = upTextMesh.text.ToUpper();
		}
		base.transform.localScale = originalScale;
		if (colorThisMesh) {
			m_material.SetColor("_Color", this.textUpColorUp);
		} else if (upTextMesh != null) {
			upTextMesh.color = this.textUpColorUp;
		}

		bxc.isTrigger = false;
		bxc.enabled = false;
		buttonState = RMXGUIButtonStates.Hidden;
		if (!ignoreLockstate) {
			lockState = newLockState;
		}
		if (upCallback != null) {
			upCallback((int)RMXGUIButtonEventState.Hidden);
		}
	}

	/// <summary>
	/// Keeps the button visible with its collider enabled so raycasts still stop on it, while
	/// Update and the mouse handlers refuse to act on Disabled. SetBtnUp can still move it back to
	/// Up.
	/// </summary>
	public void SetBtnDisabled(bool ignoreLockstate = true, RMXGUIButtonStates newLockState = RMXGUIButtonStates.Up) {		
		base.GetComponent<Renderer>().enabled = true;
		if (usingMutlipleMesh) {
			if (downMesh == null) {
				Debug.LogError(base.gameObject.name + " is using multiple mesh but downMesh is not assigned.");
			}
			downMesh.GetComponent<Renderer>().enabled = false;
			overMesh.GetComponent<Renderer>().enabled = false;
			if (persistentUpMesh) {
				base.GetComponent<Renderer>().enabled = true;
			}
		}
		if (lowerCaseToggle && upTextMesh != null) {
			upTextMesh.text = upTextMesh.text.ToUpper();
		}
		base.transform.localScale = originalScale;
		if (colorThisMesh) {
			m_material.SetColor("_Color", this.textUpColorDisabled);
		} else if (upTextMesh != null) {
			upTextMesh.color = this.textUpColorDisabled;
		}

		bxc.isTrigger = true;
		bxc.enabled = true;
		buttonState = RMXGUIButtonStates.Disabled;
		if (!ignoreLockstate) {
			lockState = newLockState;
		}
		if (upCallback != null) {
			upCallback((int)RMXGUIButtonEventState.Disabled);
		}
	}
}
