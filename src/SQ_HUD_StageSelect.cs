/*
 * Runs the stage-select screen, with the owning HUD calling UpdateFromHUD each frame since Update
 * is empty. ShowAll opens the screen: it shows page group 0, enables only unlocked stage buttons,
 * previews and names stage 0, and focuses the continue button. Each frame, stick input moves the
 * focused button (uiConsoleSelectedBtn) along its controller_left/right/above/below links. Submit
 * and cancel presses are turned into button presses, and button states are then polled to pick a
 * stage, flip pages, go back, or start the chosen level. The current page, the focused button, the
 * refilled uiStageButtons array and the preview instance are shared between these calls.
 */
using UnityEngine;

public class SQ_HUD_StageSelect : MonoBehaviour{

	//my Master HUD controller
	public SQ_HUD hud;

	//The main nav buttons
	public RMXGUIButton uiBackBtn;
	public RMXGUIButton uiContinueBtn;
	
	//Stage selectin stuff 
	public RMXGUI_GlyphText uiStageNameTxt;
	public RMXGUI_GlyphText uiStageDistTxt;
	public RMXGUI_GlyphText uiStageWeatherTxt;
	public RMXGUI_GlyphText uiStageTimeEraTxt;
	
	//The buttons to select each stage
	public RMXGUIButton[] uiStageButtons;
	
	//Check Icons
	public Mesh uncheckedMesh;
	public Mesh checkedMesh;
	/// <summary>
	/// Indexed in step with uiStageButtons, so icon i marks button i; UncheckAllIcons loops over
	/// uiStageButtons.Length, so this array needs at least that many entries.
	/// </summary>
	public MeshFilter[] uiStageCheckIcons;

	//The previews for the stage themselves
	public GameObject[] uiStagePreviews;
	
	
	//Page change buttons
	public int curPageIndex;
	/// <summary>
	/// Only one group is active at a time; ShowPageGroup reads the group's SQ_StageSelectPage to
	/// refill uiStageButtons.
	/// </summary>
	public GameObject[] uiPageGroups;
	public RMXGUIButton uiPageBackBtn;
	public RMXGUIButton uiPageForwardBtn;
	
	//The spin rotator for the preview
	public RMXVFX_CurveTransRot curveRotateSlot;
	
	//control values
	public int stageSetID = 1;
	/// <summary>
	/// Set by any mouse, submit or cancel press-down and never cleared here, so ShowAll can clear
	/// it to ignore a submit release left over from the previous screen.
	/// </summary>
	private bool m_canButton;
	private Vector3 btnPos = Vector3.zero;
	/// <summary>
	/// Each flag allows one focus step per stick push: it is cleared on a move and set again only
	/// when the axis returns inside ±0.2.
	/// </summary>
	private bool m_canMove_h = true;
	private bool m_canMove_v = true;
	
	//the 'selected' console controller button
	public RMXGUIButton uiConsoleSelectedBtn;
	
	//the Prefab Parent that the preview prefab will drop into and be controlled by
	public GameObject uiLevelPreview;
	//The INSTANCE of the level prefab
	public GameObject uiLevelPrevPrefab;
	
	void Start(){
	}
	

	void Update(){

	}

	/// <summary>
	/// Per-frame input handling; the order is dead-zone re-arm, stick moves, arming from
	/// press-down, then polling of button states.
	/// </summary>
	public void UpdateFromHUD(){
		
		// A value between 0.2 and 0.7 neither re-arms nor moves, which gives hysteresis. For
		// example, 0.1 re-arms, 0.5 does nothing, and 0.8 moves once. Re-arming also re-highlights
		// the focused button unless it is being pressed, so a newly focused button only shows as
		// Over once the stick is released.
		if( Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < 0.2f && Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > -0.2f ){
			m_canMove_v = true;
			//try to restore if down lost
			if( uiConsoleSelectedBtn != null ){
				if(uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down){
					uiConsoleSelectedBtn.SetBtnOver(true,RMXGUIButtonStates.Up);
				}
			}
		}
		if( Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < 0.2f && Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > -0.2f ){
			m_canMove_h = true;
			//try to restore if down lost
			if( uiConsoleSelectedBtn != null ){
				if(uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down){
					uiConsoleSelectedBtn.SetBtnOver(true,RMXGUIButtonStates.Up);
				}
			}
		}

			// Values below -0.7 follow controller_left and values above 0.7 follow
			// controller_right. The three branches split on the target's state: Up/Over, locked
			// Disabled, or anything else. Each branch clears the flag, resets the nav buttons,
			// plays the select sound, redraws the button being left, and then moves focus to the
			// target.
			if(m_canMove_h){		
				//Move
				if( Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < -0.7f){
					if(uiConsoleSelectedBtn.controller_left != null){
						
						if(uiConsoleSelectedBtn.controller_left.buttonState == RMXGUIButtonStates.Up || uiConsoleSelectedBtn.controller_left.buttonState == RMXGUIButtonStates.Over){
							m_canMove_h = false;
							SetAllNavBtnsUp();
							hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							// The button being left is shown disabled again only if it is locked
							// and belongs to the current stage set; otherwise it returns to Up.
							if(uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled && stageSetID == uiConsoleSelectedBtn.setID){
								uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
							}else{
								uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							}
							uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
							
						}else if(uiConsoleSelectedBtn.controller_left.lockState == RMXGUIButtonStates.Disabled){
							m_canMove_h = false;
							SetAllNavBtnsUp();
							hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
							if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled){
								uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
							}else{
								uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							}
							uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
							
						}else{
							m_canMove_h = false;
							SetAllNavBtnsUp();
							hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
							// In this branch, the button being left is redrawn only when it is in
							// the current set and its lock is Up.
							if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Up){
								uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							}
							uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
							
						}
						
					}
				}
				if( Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > 0.7f){
					if(uiConsoleSelectedBtn.controller_right != null){
		
						if(uiConsoleSelectedBtn.controller_right.buttonState == RMXGUIButtonStates.Up || uiConsoleSelectedBtn.controller_right.buttonState == RMXGUIButtonStates.Over){
							m_canMove_h = false;
							SetAllNavBtnsUp();
							hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							if(uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled && stageSetID == uiConsoleSelectedBtn.setID){
								uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
							}else{
								uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							}
							uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
							
						}else if(uiConsoleSelectedBtn.controller_right.lockState == RMXGUIButtonStates.Disabled){
							m_canMove_h = false;
							SetAllNavBtnsUp();
							hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
							if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled){
								uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
							}else{
								uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							}
							uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
							
						}else{
							m_canMove_h = false;
							SetAllNavBtnsUp();
							hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
							if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Up){
								uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
							}
							uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
							
						}
						
					}
				}
				
			}//end m_canMove_h;
		
		
		// Same scheme as the horizontal case: a positive axis follows controller_above and a
		// negative axis follows controller_below.
		if(m_canMove_v){
			if( Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > 0.7f){
				if(uiConsoleSelectedBtn.controller_above != null){
					if(uiConsoleSelectedBtn.controller_above.buttonState == RMXGUIButtonStates.Up || uiConsoleSelectedBtn.controller_above.buttonState == RMXGUIButtonStates.Over){
						m_canMove_v = false;
						SetAllNavBtnsUp();
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
						uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						if(uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled && stageSetID == uiConsoleSelectedBtn.setID){
							uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
						}else{
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						}
						uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
						
					}else if(uiConsoleSelectedBtn.controller_above.lockState == RMXGUIButtonStates.Disabled){
						m_canMove_v = false;
						SetAllNavBtnsUp();
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
						if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled){
							uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
						}else{
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						}
						uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
						
					}else{
						m_canMove_v = false;
						SetAllNavBtnsUp();
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
						if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Up){
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						}
						uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
						
					}
					
				}
			}
			if( Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < -0.7f){
				if(uiConsoleSelectedBtn.controller_below != null){
					if(uiConsoleSelectedBtn.controller_below.buttonState == RMXGUIButtonStates.Up || uiConsoleSelectedBtn.controller_below.buttonState == RMXGUIButtonStates.Over){
						m_canMove_v = false;
						SetAllNavBtnsUp();
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
						uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						if(uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled && stageSetID == uiConsoleSelectedBtn.setID){
							uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
						}else{
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						}
						uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
						
					}else if(uiConsoleSelectedBtn.controller_below.lockState == RMXGUIButtonStates.Disabled){
						m_canMove_v = false;
						SetAllNavBtnsUp();
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
						if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Disabled){
							uiConsoleSelectedBtn.SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
						}else{
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						}
						uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
						
					}else{
						m_canMove_v = false;
						SetAllNavBtnsUp();
						hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
						if(stageSetID == uiConsoleSelectedBtn.setID && uiConsoleSelectedBtn.lockState == RMXGUIButtonStates.Up){
							uiConsoleSelectedBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
						}
						uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
						
					}
				}
			}
		}//end m_canMove_v;
		
		// Arming happens on press-down, and the actions below fire on release. A press therefore
		// has to start while this screen is active.
		if( Input.GetMouseButtonDown(0) ){
			m_canButton = true;
		}
		if( Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT) ){
			m_canButton = true;
		}
		if( Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL) ){
			m_canButton = true;
		}

		if(m_canButton){
			// Releasing submit presses the focused button and releasing cancel presses Back; the
			// state checks below then poll buttonState.
			if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)){
				uiConsoleSelectedBtn.SetBtnDown(true,RMXGUIButtonStates.Up); //press the selected button.
			}
			if(Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)){
				uiBackBtn.SetBtnDown(true,RMXGUIButtonStates.Up); //press the back button.
			}

			// Continue starts the level at curLevelIndex, which SetStageSelLevelName set. The
			// preview is destroyed immediately, before the UI state switches to the mission intro.
			if(uiContinueBtn.buttonState == RMXGUIButtonStates.Down){
				uiContinueBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
				hud.MoveToLevel(hud.missionControl.curLevelIndex);
				hud.achievementManager.NoteLevelSelection(hud.missionControl.curLevel.levelName, true);
				RemoveLevelPreview();
				hud.SwitchUIState(RMXGUI_UI_State.inGame_mission_intro);
			}
			if(uiBackBtn.buttonState == RMXGUIButtonStates.Down){
				uiBackBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
				hud.SwitchUIState(RMXGUI_UI_State.player_select);
			}

			// The page buttons swap the contents of uiStageButtons, so SetupStageSelectButtons
			// must run afterwards to apply the lock rule to the new page's buttons.
			if(uiPageBackBtn.buttonState == RMXGUIButtonStates.Down){
				uiPageBackBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
				ShowPrevPageGroup();
				SetupStageSelectButtons();
			}
			if(uiPageForwardBtn.buttonState == RMXGUIButtonStates.Down){
				uiPageForwardBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
				hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
				ShowNextPageGroup();
				SetupStageSelectButtons();
			}

			//Stage selected
			for (int i = 0; i < uiStageButtons.Length; i++) {
				// A pressed, unlocked stage button loads the preview and name for its infoInt
				// stage and checks the icon at the same index. For example, if button i=1 has
				// infoInt 5, stage 5 is previewed and icon 1 is checked.
				if(uiStageButtons[i].buttonState == RMXGUIButtonStates.Down && uiStageButtons[i].lockState != RMXGUIButtonStates.Disabled){
					uiStageButtons[i].SetBtnUp(false,RMXGUIButtonStates.Up);
					ShowStageSelPreview(uiStageButtons[i].infoInt);
					SetStageSelLevelName(uiStageButtons[i].infoInt);
					UncheckAllIcons();
					uiStageCheckIcons[i].mesh = checkedMesh;
					hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
				}
			}
		}
		
	}
	
	//set all the check icons to be unchecked.
	public void UncheckAllIcons(){

		// The loop count comes from the button array, not the icon array.
		for (int i = 0; i < uiStageButtons.Length; i++) {
			uiStageCheckIcons[i].mesh = uncheckedMesh;
		}
		
	}

	
	/// <summary>
	/// If the array is empty, it is filled with every RMXGUIButton under this object. A button is
	/// then enabled when its infoInt is at most the player's lastLevelIndexUnlocked. For example,
	/// with 2 unlocked, infoInt 0–2 are enabled and 3 is disabled.
	/// </summary>
	public void SetupStageSelectButtons(){
		if(uiStageButtons.Length < 1){
			uiStageButtons = GetComponentsInChildren<RMXGUIButton>();
		}
		Debug.LogWarning("SetupStageSelectButtons --------");
		for (int i = 0; i < uiStageButtons.Length; i++) {
			if(uiStageButtons[i].infoInt <= hud.missionControl.player1Info.lastLevelIndexUnlocked){
				uiStageButtons[i].SetEnabledUp(false,RMXGUIButtonStates.Up);
			}else{
				uiStageButtons[i].SetBtnDisabled(false,RMXGUIButtonStates.Disabled);
			}
		}
		
	}


	//#■3Dステージ選択画面表示処理
	//Set the screen
	public void ShowStageSelPreview(int stageId){
		
		// Holds ShowPreviewAuto's result; a value of 0 makes the new instance get destroyed
		// immediately after it is set up.
		int noAutoDeleteFlg = 0;
		
		// Destroy is deferred to the end of the frame, so the old instance briefly coexists with
		// the new one.
		Destroy(uiLevelPrevPrefab);
		// If stageId is past the end of levelPrefabs, nothing is instantiated and the old preview
		// is still removed.
		if(stageId < hud.missionControl.levelPrefabs.Count){
			uiLevelPrevPrefab = Instantiate(hud.missionControl.levelPrefabs[stageId]);
			uiLevelPrevPrefab.SetActive(true);
			SQ_Level curLevel = uiLevelPrevPrefab.GetComponent<SQ_Level>();
			if(curLevel != null){
				curLevel.gameObject.SetActive(true);
				// If the level lists objects in deleteForPreview, ShowPreview is used; otherwise
				// ShowPreviewAuto prepares the preview and returns the flag.
				if(curLevel.deleteForPreview.Count > 0){
					curLevel.ShowPreview(uiLevelPreview.layer);
					curLevel.enabled = false;
					
					// The rotator is rewound and disabled while the instance is parented at the
					// local origin of uiLevelPreview with identity rotation. It is then
					// re-enabled, so the spin restarts from time index 0.
					curveRotateSlot.curTimeIndex = 0;
					curveRotateSlot.gameObject.transform.rotation = Quaternion.identity;
					curveRotateSlot.enabled = false;
					
					uiLevelPrevPrefab.transform.rotation = Quaternion.identity;
					uiLevelPrevPrefab.transform.parent = uiLevelPreview.transform;
					uiLevelPrevPrefab.transform.localPosition = Vector3.zero;
					uiLevelPrevPrefab.transform.rotation = Quaternion.identity;
					curveRotateSlot.enabled = true;
					curveRotateSlot.gameObject.transform.rotation = Quaternion.identity;
				}else{
					noAutoDeleteFlg = curLevel.ShowPreviewAuto(uiLevelPreview.layer);
					curLevel.enabled = false;
					
					curveRotateSlot.curTimeIndex = 0;
					curveRotateSlot.gameObject.transform.rotation = Quaternion.identity;
					curveRotateSlot.enabled = false;
					
					uiLevelPrevPrefab.transform.rotation = Quaternion.identity;
					uiLevelPrevPrefab.transform.parent = uiLevelPreview.transform;
					uiLevelPrevPrefab.transform.localPosition = Vector3.zero;
					uiLevelPrevPrefab.transform.rotation = Quaternion.identity;
					curveRotateSlot.enabled = true;
					curveRotateSlot.gameObject.transform.rotation = Quaternion.identity;
					if(noAutoDeleteFlg == 0){
						DestroyImmediate(curLevel.gameObject);
					}
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// DestroyImmediate removes the preview within this call. Because Unity's null check is false
	/// for destroyed objects, repeat calls do nothing.
	/// </summary>
	public void RemoveLevelPreview(){
		if(uiLevelPrevPrefab != null){
			SQ_Level curLevel = uiLevelPrevPrefab.GetComponent<SQ_Level>();
			if(curLevel != null){
				DestroyImmediate(curLevel.gameObject);
			}
		}
	}
	
	
	//For StageChoice Selection.
	public void SetStageSelLevelName(int stageId){
		
		// Only the name and weather texts are written. Writing curLevelIndex here is what makes
		// this stage the one Continue launches.
		SQ_StageStaticData.SQ_StageData curNewLevel = hud.stageData.StageTypeToStageData(stageId);
		uiStageNameTxt.text = curNewLevel.dName;
		uiStageWeatherTxt.text = curNewLevel.dWeather;
		
		hud.missionControl.curLevelIndex = stageId;
		
	}

	/// <summary>
	/// Wraps the index by one step at either end. With 3 groups, 3 becomes 0 and -1 becomes 2; any
	/// value at or above the length also becomes 0.
	/// </summary>
	public void FixPageIndex(int index){
		int curIndex = index;
		if(curIndex >= uiPageGroups.Length) curIndex = 0;
		if(curIndex < 0) curIndex = uiPageGroups.Length-1;
		curPageIndex = curIndex;
	}
	/// <summary>
	/// Both step methods change the index, wrap it, and then show the group.
	/// </summary>
	public void ShowPrevPageGroup(){
		curPageIndex--;
		FixPageIndex(curPageIndex);
		ShowPageGroup(curPageIndex);
	}
	public void ShowNextPageGroup(){
		curPageIndex++;
		FixPageIndex(curPageIndex);
		ShowPageGroup(curPageIndex);
	}
	
	/// <summary>
	/// After wrapping, all groups are hidden and the current one is shown. The page back and
	/// forward buttons are relinked upward to this page's buttons, and the page's buttons are
	/// copied into uiStageButtons index by index, so the page must hold at least
	/// uiStageButtons.Length buttons.
	/// </summary>
	public void ShowPageGroup(int groupIndex){
		FixPageIndex(groupIndex);
		
		for (int i = 0; i < uiPageGroups.Length; i++) {
			uiPageGroups[i].SetActive(false);
		}
		uiPageGroups[curPageIndex].SetActive(true);
		
		SQ_StageSelectPage curPage = uiPageGroups[curPageIndex].GetComponent<SQ_StageSelectPage>();
		if(curPage != null){
			uiPageBackBtn.controller_above = curPage.uiBackBtnAboveBtn;
			uiPageForwardBtn.controller_above = curPage.uiForwardBtnAboveBtn;
		}
		
		//get buttons from current page
		for (int i = 0; i < uiStageButtons.Length; i++) {
			uiStageButtons[i] = curPage.uiStageButtons[i];
		}
		
	}
	
	/// <summary>
	/// ResetInputAxes clears stick values carried over from the previous screen. ShowPageGroup must
	/// come before SetupStageSelectButtons, which reads the array it fills. Stage 0 starts selected
	/// and checked.
	/// </summary>
	public void ShowAll(){
		Input.ResetInputAxes();
		//pressed my local buttons.
		uiBackBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
		uiContinueBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
		ShowPageGroup(0);
		SetupStageSelectButtons();
		ShowStageSelPreview(0);
		SetStageSelLevelName(0);
		UncheckAllIcons();
		uiStageCheckIcons[0].mesh = checkedMesh;
		uiConsoleSelectedBtn = uiContinueBtn;
		
		m_canMove_h = true;
		m_canMove_v = true;
		m_canButton = true;
		
		// If submit is held, pressed or released this frame, buttons are disarmed until a new
		// press-down.
		if( Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT) ){
			m_canButton = false;
		}
		if( Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT) ){
			m_canButton = false;
		}
		if( Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT) ){
			m_canButton = false;
		}
		
	}
	
	/// <summary>
	/// Called before each focus move so neither nav button stays highlighted.
	/// </summary>
	public void SetAllNavBtnsUp(){
		uiBackBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
		uiContinueBtn.SetBtnUp(true,RMXGUIButtonStates.Up);
	}
	

}
