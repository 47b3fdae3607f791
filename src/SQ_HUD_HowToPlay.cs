/*
 * Runs the How-to-Play panel of the HUD. It shows one set of control illustrations (touch,
 * controller or keyboard) and handles moving the selection between buttons and pressing them.
 * ShowAll prepares the panel: it clears input, lays out the buttons for in-game or main-menu use,
 * shows the current control mode's art and selects the back button. Start and Update are empty, so
 * input is read only when the owning hud calls UpdateFromHUD. This class shares isInGame,
 * isPaused, curControlMode, the sound manager and SwitchUIState with hud.
 */
using UnityEngine;

public class SQ_HUD_HowToPlay : MonoBehaviour
{
    public SQ_HUD hud;

    public RMXGUIButton uiBackBtn;
    public RMXGUIButton uiExitToMainMenuBtn;
    public RMXGUIButton uiResumeGameBtn;

    public Renderer uiPhone169aspRatio4PlyrRndr;
    public Renderer uiPhone169aspRatioRndr;
    public Renderer uiControllerStyleBoneRndr;
    public Renderer uiControllerStyleBtwoRndr;
    public Renderer uiKeyboardStyleARndr;

    public RMXVFX_Atlas uiSqrlPhoneAnim;
    public RMXVFX_Atlas uiSqrlKeyboardAnim;
    public RMXVFX_Atlas uiSqrlGamepad1Anim;
    public RMXVFX_Atlas uiSqrlGamepad2Anim;
    public RMXVFX_Atlas uiSqrlGamepad3Anim;
    public RMXVFX_Atlas uiSqrlGamepad4Anim;

    public GameObject uiScreenBg;

    public RMXGUIButton uiControlTapBtn;
    public RMXGUIButton uiControlControllerBtn;
    public RMXGUIButton uiControlKeyboardBtn;

    public RMXGUIButton uiConsoleSelectedBtn;

    /// <summary>
    /// Becomes true once a mouse click, submit press or cancel press begins while the panel is
    /// being polled. Until then, UpdateFromHUD returns before it acts on button releases or button
    /// states.
    /// </summary>
    private bool m_canButton;
    /// <summary>
    /// Latch for stick navigation. A move clears it, and only a return of the axis into the ±0.2
    /// dead zone sets it again, so holding the stick moves the selection one step.
    /// </summary>
    private bool m_canMove_h = true;


	void Start()
	{
	
	}

	void Update()
	{
	
	}

    public void UpdateFromHUD()
    {
        // The re-arm band (±0.2) and the trigger level (±0.7) differ. For example, an axis of 0.1
        // re-arms the latch, and -0.8 with the latch set moves left once. A reading of -0.5 does
        // neither, so small drift near the trigger level does not repeat the move.
        if(Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL)<0.2f && Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL)>-0.2f)
        {
            m_canMove_h = true;
            if (uiConsoleSelectedBtn != null)
            { }
        }
        if (m_canMove_h)
        {
            // This needs uiConsoleSelectedBtn to be non-null, and ShowAll sets it to the back
            // button, so ShowAll must run before the first UpdateFromHUD. The order here matters:
            // reset all nav visuals, set the old button Up, then highlight the neighbour as Over.
            if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < -0.7f && uiConsoleSelectedBtn.controller_left != null)
            {
                m_canMove_h = false;

                SetAllNavBtnsUp();

                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);

                uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
                uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
                uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
            }
            if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > 0.7f && uiConsoleSelectedBtn.controller_right != null)
            {
                m_canMove_h = false;

                SetAllNavBtnsUp();

                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);

                uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
                uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
                uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
            }
        }



        // Any of the three presses arms button handling. Releases are only acted on after a press
        // has been seen here.
        if (Input.GetMouseButtonDown(0))
        {
            m_canButton = true;
        }
        if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT))
        {
            m_canButton = true;
        }
        if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL))
        {
            m_canButton = true;
        }
        if (!m_canButton)
            return;

        // Releasing submit presses whichever button is selected by putting it in the Down state.
        // The state checks further down then act on it in this same call. Releasing cancel always
        // presses the back button, whatever is selected.
        if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT))
        {
            uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
        }

        if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL))
        {
            uiBackBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
        }


        // In game, back returns to the options menu, and resume goes to the options menu when
        // paused or straight to gameplay when not. Outside the game, only back is checked, and it
        // leads to the main menu.
        if (hud.isInGame)
        {
            if (uiBackBtn.buttonState == RMXGUIButtonStates.Down)
            {
                Debug.Log("uiBackBtn.buttonState == RMXGUIButtonStates.Down");
                // Each handler records the pressed button as the selection and sets it back to Up
                // so it does not fire again on the next call. It then plays the sound and effect
                // and switches the UI state.
                uiConsoleSelectedBtn = uiBackBtn;
                uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
                hud.PlayBtnVFX(uiBackBtn.gameObject);
                hud.SwitchUIState(RMXGUI_UI_State.options_menu);
            }

            if (hud.isPaused)
            {
                if (uiResumeGameBtn.buttonState == RMXGUIButtonStates.Down)
                {
                    Debug.Log("uiResumeGameBtn.buttonState == RMXGUIButtonStates.Down");
                    uiConsoleSelectedBtn = uiResumeGameBtn;
                    uiResumeGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

                    hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
                    hud.PlayBtnVFX(uiResumeGameBtn.gameObject);
                    hud.SwitchUIState(RMXGUI_UI_State.options_menu);
                }
            }
            else
            {
                if (uiResumeGameBtn.buttonState == RMXGUIButtonStates.Down)
                {
                    Debug.Log("uiResumeGameBtn.buttonState == RMXGUIButtonStates.Down");
                    uiConsoleSelectedBtn = uiResumeGameBtn;
                    uiResumeGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

                    hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
                    hud.PlayBtnVFX(uiResumeGameBtn.gameObject);
                    hud.SwitchUIState(RMXGUI_UI_State.inGame);
                }
            }
        }
        else
        {
            if (uiBackBtn.buttonState == RMXGUIButtonStates.Down)
            {
                Debug.Log("uiBackBtn.buttonState == RMXGUIButtonStates.Down");
                uiConsoleSelectedBtn = uiBackBtn;
                uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
                hud.PlayBtnVFX(uiBackBtn.gameObject);
                hud.SwitchUIState(RMXGUI_UI_State.main_menu);
            }
        }

        // The three control-mode buttons are checked whether or not the game is running, and even
        // after a state switch above in the same call. They only swap the illustrations and stay
        // on this panel.
        if (uiControlControllerBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiConsoleSelectedBtn = uiControlControllerBtn;
            uiControlControllerBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            hud.PlayBtnVFX(uiControlControllerBtn.gameObject);
            SwitchControlMode(RMXGUI_ControlMode.CONTROLLER);
        }
        if (uiControlKeyboardBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiConsoleSelectedBtn = uiControlKeyboardBtn;
            uiControlKeyboardBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            hud.PlayBtnVFX(uiControlKeyboardBtn.gameObject);
            SwitchControlMode(RMXGUI_ControlMode.KEYBOARD);
        }
        if (uiControlTapBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiConsoleSelectedBtn = uiControlTapBtn;
            uiControlTapBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            hud.PlayBtnVFX(uiControlTapBtn.gameObject);
            SwitchControlMode(RMXGUI_ControlMode.TOUCH);
        }
    }


    /// <summary>
    /// Input.ResetInputAxes zeroes the axes and releases the buttons for the current frame, so the
    /// press that opened the panel is not read as navigation. SwitchMode hides everything through
    /// HideAll before SwitchControlMode shows the current mode's art; in the reverse order the art
    /// would end up hidden.
    /// </summary>
    public void ShowAll()
    {
        Input.ResetInputAxes();

        SwitchMode(hud.isInGame);

        SwitchControlMode(hud.curControlMode);

        uiConsoleSelectedBtn = uiBackBtn;
        uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
    }

    /// <summary>
    /// Each case turns on its own renderers and animations and turns off all the others, so
    /// repeated calls leave nothing over from an earlier mode. A value that matches no case changes
    /// nothing.
    /// </summary>
    public void SwitchControlMode(RMXGUI_ControlMode newMode)
    {
        switch (newMode)
        {
            case RMXGUI_ControlMode.TOUCH:

                uiPhone169aspRatio4PlyrRndr.enabled = true;
                uiPhone169aspRatioRndr.enabled = true;
                uiControllerStyleBoneRndr.enabled = false;
                uiControllerStyleBtwoRndr.enabled = false;
                uiKeyboardStyleARndr.enabled = false;


                uiSqrlPhoneAnim.gameObject.SetActive(true);
                uiSqrlKeyboardAnim.gameObject.SetActive(false);
                uiSqrlGamepad1Anim.gameObject.SetActive(false);
                uiSqrlGamepad2Anim.gameObject.SetActive(false);
                uiSqrlGamepad3Anim.gameObject.SetActive(false);
                uiSqrlGamepad4Anim.gameObject.SetActive(false);
                break;
            case RMXGUI_ControlMode.CONTROLLER:
                uiPhone169aspRatio4PlyrRndr.enabled = false;
                uiPhone169aspRatioRndr.enabled = false;
                uiControllerStyleBoneRndr.enabled = true;
                uiControllerStyleBtwoRndr.enabled = true;
                uiKeyboardStyleARndr.enabled = false;

                uiSqrlPhoneAnim.gameObject.SetActive(false);
                uiSqrlKeyboardAnim.gameObject.SetActive(false);
                uiSqrlGamepad1Anim.gameObject.SetActive(true);
                uiSqrlGamepad2Anim.gameObject.SetActive(true);
                uiSqrlGamepad3Anim.gameObject.SetActive(true);
                uiSqrlGamepad4Anim.gameObject.SetActive(true);
                break;
            case RMXGUI_ControlMode.KEYBOARD:
                uiPhone169aspRatio4PlyrRndr.enabled = false;
                uiPhone169aspRatioRndr.enabled = false;
                uiControllerStyleBoneRndr.enabled = false;
                uiControllerStyleBtwoRndr.enabled = false;
                uiKeyboardStyleARndr.enabled = true;

                uiSqrlPhoneAnim.gameObject.SetActive(false);
                uiSqrlKeyboardAnim.gameObject.SetActive(true);
                uiSqrlGamepad1Anim.gameObject.SetActive(false);
                uiSqrlGamepad2Anim.gameObject.SetActive(false);
                uiSqrlGamepad3Anim.gameObject.SetActive(false);
                uiSqrlGamepad4Anim.gameObject.SetActive(false);
                break;
        }

    }

    /// <summary>
    /// Parameterless entry points for the three modes, each passing its fixed mode to
    /// SwitchControlMode.
    /// </summary>
    public void SwitchToTouch()
    {
        SwitchControlMode(RMXGUI_ControlMode.TOUCH);
    }

    public void SwitchToController()
    {
        SwitchControlMode(RMXGUI_ControlMode.CONTROLLER);
    }

    public void SwitchToKeyboard()
    {
        SwitchControlMode(RMXGUI_ControlMode.KEYBOARD);
    }

    /// <summary>
    /// Both branches hide the exit-to-menu button. In game, the resume button is shown and the
    /// background is hidden. Outside the game, resume is hidden and the background is shown.
    /// Because HideAll runs first, callers must follow with SwitchControlMode to show any
    /// illustrations again.
    /// </summary>
    public void SwitchMode(bool isInGame)
    {
        HideAll();

        uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

        if (isInGame)
        {
            uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
            uiResumeGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            uiScreenBg.SetActive(false);
        }
        else
        {
            uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
            uiResumeGameBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
            uiScreenBg.SetActive(true);
        }
    }

    /// <summary>
    /// Applies the in-game button layout. Like SwitchIntoMainMenuOptions below, it does not bring
    /// back the control art that HideAll turned off.
    /// </summary>
    public void SwitchIntoPause()
    {
        SwitchMode(true);
    }

    /// <summary>
    /// Applies the main-menu layout (resume hidden, background shown) through SwitchMode(false).
    /// </summary>
    public void SwitchIntoMainMenuOptions()
    {
        SwitchMode(false);
    }

    /// <summary>
    /// Turns off all five illustration renderers and all six animation objects, and hides the exit
    /// and resume buttons. The back button and the background are left as they are.
    /// </summary>
    public void HideAll()
    {
        uiPhone169aspRatio4PlyrRndr.enabled = false;
        uiPhone169aspRatioRndr.enabled = false;
        uiControllerStyleBoneRndr.enabled = false;
        uiControllerStyleBtwoRndr.enabled = false;
        uiKeyboardStyleARndr.enabled = false;


        uiSqrlPhoneAnim.gameObject.SetActive(false);
        uiSqrlKeyboardAnim.gameObject.SetActive(false);
        uiSqrlGamepad1Anim.gameObject.SetActive(false);
        uiSqrlGamepad2Anim.gameObject.SetActive(false);
        uiSqrlGamepad3Anim.gameObject.SetActive(false);
        uiSqrlGamepad4Anim.gameObject.SetActive(false);

        uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
        uiResumeGameBtn.SetDisableHidden(true, RMXGUIButtonStates.Up); 
    }

    /// <summary>
    /// Puts the navigation buttons back to the resting layout for hud.isInGame, the same button
    /// layout as SwitchMode but without hiding the art. It runs before each stick move so no
    /// earlier highlight stays lit. The control-mode buttons are not reset here.
    /// </summary>
    public void SetAllNavBtnsUp()
    {
        uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

        if (!hud.isInGame)
        {
            uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
            uiResumeGameBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
            uiScreenBg.SetActive(true);
        }
        else
        {
            uiExitToMainMenuBtn.SetDisableHidden(true, RMXGUIButtonStates.Up);
            uiResumeGameBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            uiScreenBg.SetActive(false);
        }
    }
}
