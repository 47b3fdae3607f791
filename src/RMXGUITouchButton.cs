/*
 * Drives a touch-only 3D button with the same Up, Over, Down, Disabled and Hidden looks and int
 * callbacks as the mouse-capable button, but without lock states or mouse handlers. Update
 * raycasts each active touch from the HUD camera and either latches a single press until every
 * finger lifts, or, with allowStillDownTap, re-evaluates every frame so the button stays Down only
 * while a finger is on it. The Up, Down and Over setters do nothing while Hidden; SetEnabledUp and
 * SetBtnDisabled leave that state.
 */
using UnityEngine;

public class RMXGUITouchButton : MonoBehaviour {
	public RMXGUIButtonStates buttonState;

	public GameObject upMesh;

	public GameObject downMesh;

	public GameObject overMesh;

	private BoxCollider bxc;

	public RMXGUI_HUD m_hud;
	
	public bool usingMutlipleMesh = true;
	
	public float scaleToDown = 1f;
		
	public bool persistentUpMesh;
	
	[Tooltip("true means player can hold down tap - good for dpad buttons")]
	public bool allowStillDownTap;
	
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
	/// In hold mode mirrors whether a finger was on the button last frame; otherwise latches the
	/// first press.
	/// </summary>
	private bool tapped;

	#region callback
	private BELREBEXCallback.CallbackInt upCallback;
	private BELREBEXCallback.CallbackInt downCallback;
	private BELREBEXCallback.CallbackInt overCallback;
	#endregion
	private Material m_material;

	private void Awake() {
		bxc = base.gameObject.AddComponent<BoxCollider>();
		// Widens the auto-sized collider's x and y by 5% and flattens its depth to 0.1, so rays
		// just outside the mesh still hit.
		bxc.size = new Vector3(bxc.size.x * 1.05f, bxc.size.y * 1.05f, 0.1f);
		bxc.isTrigger = true;
		
		originalScale = new Vector3(base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
		moddedScale = new Vector3(scaleToDown, scaleToDown, scaleToDown);

		if (colorThisMesh) {
			m_material = base.gameObject.GetComponent<Renderer>().material;
		}
		this.tapped = false;
		// With a Hidden starting state SetBtnUp does nothing.
		if (this.buttonState == RMXGUIButtonStates.Disabled) {
			this.SetBtnDisabled();
		} else {
			SetBtnUp();
		}
	}
	
	private void Start() {
		if (lowerCaseToggle && upTextMesh == null) {
			upTextMesh = base.GetComponent<TextMesh>();
		}
	}
	
	private void Update() {
		// Disabled buttons skip all touch handling; Hidden ones still poll, but their setters do
		// nothing.
		if (buttonState == RMXGUIButtonStates.Disabled) {
			return;
		}
		if (allowStillDownTap) {
			// held is rebuilt from scratch each frame, so lifting or sliding off releases the
			// button on the next frame.
			bool held = false;
			for (int j = 0; j < Input.touches.Length; j++) {
				if (Input.touches [j].phase != TouchPhase.Ended && Input.touches [j].phase != TouchPhase.Canceled) {
					RaycastHit raycastHit;
					Ray ray = m_hud.hudCam.ScreenPointToRay (Input.GetTouch (j).position);

					Debug.DrawRay (ray.origin, ray.direction, Color.red, 100f, false);
					if (Physics.Raycast (ray, out raycastHit)) {
						// Matches by object name, so another object with the same name also
						// presses this button.
						if (raycastHit.collider != null && raycastHit.collider.name == base.gameObject.name) {
							SetBtnDown ();
							held = true;
						}
					}
				}
			}
			// Up fires once, on the frame the hold ends, then tapped follows held.
			if (tapped && !held) {
				SetBtnUp ();
			}
			tapped = held;
		} else if (!tapped) {
				for (int k = 0; k < Input.touches.Length; k++) {
					if (Input.touches [k].phase != TouchPhase.Ended && Input.touches [k].phase != TouchPhase.Canceled) {
						RaycastHit raycastHit;
						Ray ray = m_hud.hudCam.ScreenPointToRay (Input.GetTouch (k).position);
						Debug.DrawRay (ray.origin, ray.direction, Color.red, 100f, false);
						if (Physics.Raycast (ray, out raycastHit)) {
							if (raycastHit.collider != null && raycastHit.collider.name == base.gameObject.name) {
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

		// Releases the latched press once all fingers lift; in hold mode tapped is already false
		// when no touch is held, so this only matters for latching.
		if (Input.touchCount == 0 && tapped) {
			tapped = false;
			SetBtnUp ();
		}

	}


	public void PassCallbacks(BELREBEXCallback.CallbackInt callbackUpFunction, BELREBEXCallback.CallbackInt callbackDownFunction, BELREBEXCallback.CallbackInt callbackOverFunction) {
		upCallback = callbackUpFunction;
		downCallback = callbackDownFunction;
		overCallback = callbackOverFunction;
	}
	
	public void PassHUD(RMXGUI_HUD theHUD) {
		m_hud = theHUD;
	}

	/// <summary>
	/// Resting look: base renderer on, down and over meshes off, original scale and up color.
	/// </summary>
	public void SetBtnUp() {
		if (buttonState != RMXGUIButtonStates.Hidden) {
			base.GetComponent<Renderer>().enabled = true;
			if (usingMutlipleMesh) {
				downMesh.GetComponent<Renderer>().enabled = false;
				overMesh.GetComponent<Renderer>().enabled = false;
			}

			if (lowerCaseToggle && upTextMesh != null) {
				upTextMesh.text = upTextMesh.text.ToUpper();
			}
			base.transform.localScale = this.originalScale;
			if (colorThisMesh) {
				m_material.SetColor("_Color", this.textUpColorUp);
			} else if (upTextMesh != null) {
				upTextMesh.color = this.textUpColorUp;
			}


			this.buttonState = RMXGUIButtonStates.Up;
			if (upCallback != null) {
				upCallback((int)RMXGUIButtonEventState.Up);
			}
		}
	}

	public void SetBtnDown() {
		if (buttonState != RMXGUIButtonStates.Hidden) {
			// Multiple-mesh mode swaps the base renderer for both down and over meshes unless
			// persistentUpMesh keeps it; single-mesh mode lower-cases the text.
			if (usingMutlipleMesh) {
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
			// The pressed scale is the absolute moddedScale, not a factor of the original.
			base.transform.localScale = moddedScale;
			if (colorThisMesh) {
				m_material.SetColor("_Color", this.textUpColorDown);
			} else if (upTextMesh != null) {
				upTextMesh.color = this.textUpColorDown;
			}
			this.buttonState = RMXGUIButtonStates.Down;
			// Needs m_hud set; tells the value bar a button took the press.
			m_hud.uiInteract = true;
			if (downCallback != null) {
				downCallback((int)RMXGUIButtonEventState.Up);
			}
		}
	}

	/// <summary>
	/// Same look as SetBtnDown with the over color and no HUD flag.
	/// </summary>
	public void SetBtnOver() {
		if (buttonState != RMXGUIButtonStates.Hidden) {
			if (usingMutlipleMesh) {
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
			this.buttonState = RMXGUIButtonStates.Over;
			if (overCallback != null) {
				overCallback((int)RMXGUIButtonEventState.Up);
			}
		} 
	}

	/// <summary>
	/// Runs even from Hidden and re-enables the collider.
	/// </summary>
	public void SetEnabledUp() {
		base.GetComponent<Renderer>().enabled = true;
		if (usingMutlipleMesh) {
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
		this.buttonState = RMXGUIButtonStates.Up;
		if (upCallback != null) {
			upCallback((int)RMXGUIButtonEventState.Enabled);
		}
	}


	/// <summary>
	/// Hides every renderer and disables the collider, leaving text and color in the Up look for
	/// when SetEnabledUp shows it again.
	/// </summary>
	public void SetDisableHidden() {
		base.GetComponent<Renderer>().enabled = false;
		if (usingMutlipleMesh) {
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
		this.buttonState = RMXGUIButtonStates.Hidden;
		if (upCallback != null) {
			upCallback((int)RMXGUIButtonEventState.Hidden);
		}
	}

	/// <summary>
	/// Visible with the disabled color and an active collider, so touches still stop on it while
	/// Update ignores them.
	/// </summary>
	public void SetBtnDisabled() {
		base.GetComponent<Renderer>().enabled = true;
		if (usingMutlipleMesh) {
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
		this.buttonState = RMXGUIButtonStates.Disabled;
		if (upCallback != null) {
			upCallback((int)RMXGUIButtonEventState.Disabled);
		}
	}
}
