/*
 * Drives the four-player character-select screen. Each frame, UpdateFromHUD reads gamepad and
 * mouse input and moves a highlight between linked buttons. It then reacts to any button found in
 * the Down state: toggling CPU/human or selected flags, cycling a player's character, going back
 * to the main menu, or continuing to level select. ShowAll must run when the screen opens, because
 * it caches the checkbox MeshFilters that the toggles and SetPlayerAI write to, sets default
 * characters, builds the four 3D previews and binds connected gamepads to players. Choices are
 * mirrored into hud.missionControl's four player infos, which the continue path reads.
 * ShowPlayerNChar replaces a preview model and, through SetCharDataFromBtnInfo, fills one set of
 * info labels shared by all players.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Each player has its own copy of every control and state field rather than an array entry, so any
/// per-player change must be repeated four times. Player 1 is treated differently from the others:
/// it starts human, and cycling its character also marks it selected and enables continue.
/// </summary>
public class SQ_HUD_CharSelect : MonoBehaviour 
{
    /// <summary>
    /// Shared hub for sound (sndManager), per-player mission data (missionControl), character
    /// tables (charData), achievements and screen switching. It must be assigned before ShowAll or
    /// UpdateFromHUD run.
    /// </summary>
    public SQ_HUD hud;

    //General buttons
    public RMXGUIButton uiBackBtn;
    public RMXGUIButton uiContinueBtn;
    public RMXGUI_GlyphText uiCharNameTxt;
    public RMXGUI_GlyphText uiCharLengthTxt;
    public RMXGUI_GlyphText uiCharWeightTxt;
    public RMXGUI_GlyphText uiCharEraTxt;
    public MeshFilter uiCharDietIcon;
    /// <summary>
    /// Diet icon meshes that SetCharDiet swaps onto uiCharDietIcon.
    /// </summary>
    public Mesh meshCarnivore;
    public Mesh meshOmnivore;
    public Mesh meshHerbivore;
    public Mesh meshInsectivore;
    /// <summary>
    /// Checkbox faces: meshCPU and meshPlayer for the CPU toggles, meshUnselected and meshSelected
    /// for the selected toggles.
    /// </summary>
    public Mesh meshCPU;
    public Mesh meshPlayer;
    public Mesh meshUnselected;
    public Mesh meshSelected;

    //Each player gets a set of controls
    public RMXGUIButton uiPlayer1SpeciesBtn;
    public RMXGUIButton uiPlayer1CPUChk;
    public RMXGUIButton uiPlayer1SelectedChk;
    public GameObject uiPlayer1CharPreview;
    /// <summary>
    /// Filled by ShowAll via GetComponent and null until then. The CPU toggle and SetPlayerAI
    /// assign sharedMesh through it.
    /// </summary>
    private MeshFilter m_uiPlayer1CPUChkMF;
    private MeshFilter m_uiPlayer1SelectedChkMF;
    /// <summary>
    /// Stored as 0/1 rather than bool so UpdateFromHUD can sum the four flags to count CPU players.
    /// It starts at 1, meaning CPU.
    /// </summary>
    private int m_player1_isCPU = 1;
    /// <summary>
    /// Toggled by the selected checkbox, and forced to 1 when player 1's species button is pressed.
    /// </summary>
    private int m_player1_isSelected = 0;
    /// <summary>
    /// Holds the value CharTypeToInt gave for player1_charType. ShowNextPlayer1Char recomputes it
    /// from the type before stepping, so the type is what really carries the choice.
    /// </summary>
    public int player1_charIndex = 0;
    public SQ_CharType player1_charType = SQ_CharType.SQUIRREL;
    /// <summary>
    /// The live preview instance under uiPlayer1CharPreview. Each ShowPlayer1Char destroys it and
    /// stores the new clone here, and the sleep timer looks up its atlas.
    /// </summary>
    public GameObject uiPlayer1CharPrefab;

    //Player 2
    public RMXGUIButton uiPlayer2SpeciesBtn;
    public RMXGUIButton uiPlayer2CPUChk;
    public RMXGUIButton uiPlayer2SelectedChk;
    public GameObject uiPlayer2CharPreview;
    private MeshFilter m_uiPlayer2CPUChkMF;
    private MeshFilter m_uiPlayer2SelectedChkMF;
    /// <summary>
    /// Players 2 to 4 follow the same layout as player 1. They start as CPU, and ShowAll gives them
    /// fixed default characters.
    /// </summary>
    private int m_player2_isCPU = 1;
    private int m_player2_isSelected = 0;
    public int player2_charIndex = 0;
    public SQ_CharType player2_charType = SQ_CharType.SQUIRREL;
    public GameObject uiPlayer2CharPrefab;

    //Player 3    
    public RMXGUIButton uiPlayer3SpeciesBtn;
    public RMXGUIButton uiPlayer3CPUChk;
    public RMXGUIButton uiPlayer3SelectedChk;
    public GameObject uiPlayer3CharPreview;
    private MeshFilter m_uiPlayer3CPUChkMF;
    private MeshFilter m_uiPlayer3SelectedChkMF;
    private int m_player3_isCPU = 1;
    private int m_player3_isSelected = 0;
    public int player3_charIndex = 0;
    public SQ_CharType player3_charType = SQ_CharType.SQUIRREL;
    public GameObject uiPlayer3CharPrefab;

    //Player 4    
    public RMXGUIButton uiPlayer4SpeciesBtn;
    public RMXGUIButton uiPlayer4CPUChk;
    public RMXGUIButton uiPlayer4SelectedChk;
    public GameObject uiPlayer4CharPreview;
    private MeshFilter m_uiPlayer4CPUChkMF;
    private MeshFilter m_uiPlayer4SelectedChkMF;
    private int m_player4_isCPU = 1;
    private int m_player4_isSelected = 0;
    public int player4_charIndex = 0;
    public SQ_CharType player4_charType = SQ_CharType.SQUIRREL;
    public GameObject uiPlayer4CharPrefab;

    //Automatic character sleep vars
    private float m_creationTime = 0f;
    public float secondsToCharSleep = 4f;
    /// <summary>
    /// Latches once the sleep animation has been started so it plays only once. Any species button
    /// press clears it.
    /// </summary>
    private bool charAsleep = false;

    //Controller support
    public int curGamepadNum = -1;
    /// <summary>
    /// Button currently highlighted for gamepad navigation. Its controller_left, controller_right,
    /// controller_above and controller_below links define the possible moves, and ShowAll puts the
    /// highlight on the continue button.
    /// </summary>
    public RMXGUIButton uiConsoleSelectedBtn;
    /// <summary>
    /// Repeat guards for stick navigation. Each is cleared after a move and set again only when its
    /// axis returns inside the ±0.2 dead zone, so holding the stick over moves just one step.
    /// </summary>
    private bool m_canMove_h = true;
    private bool m_canMove_v = true;
    /// <summary>
    /// Gate for submit and cancel handling. UpdateFromHUD returns early until a fresh mouse, submit
    /// or cancel press is seen, and after that the gate stays true for this visit.
    /// </summary>
    private bool m_canButton = false;



    /// <summary>
    /// Empty: setup happens in ShowAll and the per-frame work in UpdateFromHUD.
    /// </summary>
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Runs one frame of the screen in order: stick navigation, then the input gate, then a handler
    /// for each button in the Down state, then the sleep timer. Each handler resets its button to
    /// Up before acting, so one press is handled once.
    /// </summary>
    public void UpdateFromHUD()
    {
        //Console support
        //inputs coming in from controllers
        if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < 0.2f && Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > -0.2f)
        {
            // The vertical axis is inside the ±0.2 dead zone, so the next push past 0.7 may move
            // the highlight again. The highlighted button is also passed to SetBtnOver unless its
            // state is Down. Example: 0.5 neither moves nor re-arms, 0.1 re-arms, 0.8 moves up.
            m_canMove_v = true;
            if (uiConsoleSelectedBtn != null && uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
            {
                uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
            }
        }

        if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < 0.2f && Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > -0.2f)
        {
            // Same re-arming for the horizontal axis.
            m_canMove_h = true;
            if (uiConsoleSelectedBtn != null && uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
            {
                uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
            }
        }

        // A move needs the axis beyond ±0.7 and a non-null neighbour link in that direction;
        // without a link the highlight stays where it is.
        if (m_canMove_h == true)
        {
            if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) < -0.7f && uiConsoleSelectedBtn.controller_left != null)
            {
                m_canMove_h = false;
                // Before moving, the navigation buttons are reset and the old highlight is set Up,
                // then the neighbour becomes the new highlight.
                SetAllNavBtnsUp();
                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
                uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
                uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_left;
            }
            if (Input.GetAxis(RMXUTIL_BELREBEXPad.HORIZONTAL) > 0.7f && uiConsoleSelectedBtn.controller_right != null)
            {
                m_canMove_h = false;
                SetAllNavBtnsUp();
                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
                uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
                uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_right;
            }
        }

        if (m_canMove_v == true)
        {
            // A positive vertical axis moves to controller_above and a negative one to
            // controller_below.
            if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > 0.7f && uiConsoleSelectedBtn.controller_above != null)
            {
                m_canMove_v = false;
                SetAllNavBtnsUp();
                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
                uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
                uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
            }
            if (Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < -0.7f && uiConsoleSelectedBtn.controller_below != null)
            {
                m_canMove_v = false;
                SetAllNavBtnsUp();
                hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
                uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
                uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
            }
        }

        //If no controller is initiating control, let the mouse take over
        if (Input.GetMouseButtonDown(0) == true)
        {
            // A press on any frame arms the gate for the rest of this visit. Only ShowAll can
            // disarm it again, when the screen is entered.
            m_canButton = true;
        }
        if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT) == true)
        {
            m_canButton = true;
        }
        if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL) == true)
        {
            m_canButton = true;
        }
        // Until the gate is armed, the rest of the method is skipped, including the human count
        // and the sleep timer.
        if (m_canButton == false)
        {
            return;
        }
        else
        {
            // Submit and cancel act on release, not on press. Submit calls SetBtnDown on the
            // highlighted button, and cancel calls it on the back button.
            if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT) == true)
            {
                uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
            }
            if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL) == true)
            {
                uiBackBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
            }
        }

        //-----------------------------------------
        //Buttons
        //-----------------------------------------
        if (uiBackBtn.buttonState == RMXGUIButtonStates.Down)
        {
            // Back returns to the main menu without clearing anything chosen here.
            uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownBack);
            hud.SwitchUIState(RMXGUI_UI_State.main_menu);
        }

        // Each isCPU flag is 1 for CPU, so four minus their sum is the number of humans. Example:
        // player 1 human and the rest CPU gives 4 − (0+1+1+1) = 1. It is recomputed on every armed
        // frame, before continue reads it.
        hud.missionControl.numHumanPlayers = 4 - (m_player1_isCPU + m_player2_isCPU + m_player3_isCPU + m_player4_isCPU);


        // Continue finalizes the choice: RANDOM slots become concrete types, the selection is
        // reported, a headcount achievement is played and the screen moves to level select.
        if (uiContinueBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiContinueBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownNext);
            if (hud.missionControl.player1Info.playerType == SQ_CharType.RANDOM)
            {
                // A slot still set to RANDOM gets a concrete type from GetRandomCharType(false),
                // so none of the four infos leaves this screen with RANDOM.
                hud.missionControl.player1Info.playerType = hud.charData.GetRandomCharType(false);
            }
            if (hud.missionControl.player2Info.playerType == SQ_CharType.RANDOM)
            {
                hud.missionControl.player2Info.playerType = hud.charData.GetRandomCharType(false);
            }
            if (hud.missionControl.player3Info.playerType == SQ_CharType.RANDOM)
            {
                hud.missionControl.player3Info.playerType = hud.charData.GetRandomCharType(false);
            }
            if (hud.missionControl.player4Info.playerType == SQ_CharType.RANDOM)
            {
                hud.missionControl.player4Info.playerType = hud.charData.GetRandomCharType(false);
            }

            // Called after the RANDOM slots are resolved, so it receives the resolved types.
            hud.achievementManager.NoteCharacterSelection(
                hud.missionControl.player1Info.playerType,
                hud.missionControl.player2Info.playerType,
                hud.missionControl.player3Info.playerType,
                hud.missionControl.player4Info.playerType,
                true);

            // Plays one achievement per human count from 1 to 4. A count of 0, when all players
            // are CPU, matches no case and plays nothing.
            switch (hud.missionControl.numHumanPlayers)
            {
                case 1:
                    hud.achievementManager.PlayAchievementType(SQ_AchievementType.ITS_ALL_MINE);
                    break;
                case 2:
                    hud.achievementManager.PlayAchievementType(SQ_AchievementType.GLUTTONS_TOGETHER);
                    break;
                case 3:
                    hud.achievementManager.PlayAchievementType(SQ_AchievementType.PACKING_IT_IN);
                    break;
                case 4:
                    hud.achievementManager.PlayAchievementType(SQ_AchievementType.GASTRIC_FORCE);
                    break;
            }

            hud.SwitchUIState(RMXGUI_UI_State.level_select);
        }

        //Player Controls
        if (uiPlayer1CPUChk.buttonState == RMXGUIButtonStates.Down)
        {
            // Flips between CPU and human, keeping the checkbox mesh, the 0/1 flag and
            // missionControl's isAI in step, just as SetPlayerAI does.
            uiPlayer1CPUChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            if (m_player1_isCPU == 1)
            {
                m_uiPlayer1CPUChkMF.sharedMesh = meshPlayer;
                m_player1_isCPU = 0;
                hud.missionControl.player1Info.isAI = false;
            }
            else
            {
                m_uiPlayer1CPUChkMF.sharedMesh = meshCPU;
                m_player1_isCPU = 1;
                hud.missionControl.player1Info.isAI = true;
            }
        }
        if (uiPlayer2CPUChk.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer2CPUChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            if (m_player2_isCPU == 1)
            {
                m_uiPlayer2CPUChkMF.sharedMesh = meshPlayer;                
                m_player2_isCPU = 0;
                hud.missionControl.player2Info.isAI = false;
                //Make player 3 selectable if player 2 CPU is deselected
                uiPlayer3CPUChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            }
            else
            {
                // Setting player 2 back to CPU leaves player 3's checkbox as it is.
                m_uiPlayer2CPUChkMF.sharedMesh = meshCPU;
                m_player2_isCPU = 1;
                hud.missionControl.player2Info.isAI = true;
            }
        }
        if (uiPlayer3CPUChk.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer3CPUChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            if (m_player3_isCPU == 1)
            {
                m_uiPlayer3CPUChkMF.sharedMesh = meshPlayer;                
                m_player3_isCPU = 0;
                hud.missionControl.player3Info.isAI = false;
                //Make player 4 selectable if player 3 CPU is deselected
                uiPlayer4CPUChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            }
            else
            {
                m_uiPlayer3CPUChkMF.sharedMesh = meshCPU;
                m_player3_isCPU = 1;
                hud.missionControl.player3Info.isAI = true;
            }
        }
        if (uiPlayer4CPUChk.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer4CPUChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            if (m_player4_isCPU == 1)
            {
                m_uiPlayer4CPUChkMF.sharedMesh = meshPlayer;
                m_player4_isCPU = 0;
                hud.missionControl.player4Info.isAI = false;
            }
            else
            {
                m_uiPlayer4CPUChkMF.sharedMesh = meshCPU;
                m_player4_isCPU = 1;
                hud.missionControl.player4Info.isAI = true;
            }
        }

        //Player chars to select
        if (uiPlayer1SpeciesBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer1SpeciesBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            // A species press restarts the idle countdown and wakes the previews.
            m_creationTime = Time.time;
            charAsleep = false;
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            // Advances player 1 to the next character and rebuilds its preview, which also
            // rewrites the shared info labels.
            ShowNextPlayer1Char();
            //Player chars MUST be selected
            m_uiPlayer1SelectedChkMF.sharedMesh = meshSelected;
            m_player1_isSelected = 1;
            // Continue is enabled here, and only from player 1's species press.
            uiContinueBtn.SetEnabledUp(true, RMXGUIButtonStates.Up);
        }
        if (uiPlayer2SpeciesBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer2SpeciesBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            m_creationTime = Time.time;
            charAsleep = false;
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            // Species presses for players 2 to 4 change only their own slot and do not touch the
            // selected flag.
            ShowNextPlayer2Char();
            //Player chars are optional
        }
        if (uiPlayer3SpeciesBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer3SpeciesBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            m_creationTime = Time.time;
            charAsleep = false;
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            ShowNextPlayer3Char();
            //Player chars are optional
        }
        if (uiPlayer4SpeciesBtn.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer4SpeciesBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
            m_creationTime = Time.time;
            charAsleep = false;
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            ShowNextPlayer4Char();
            //Player chars are optional
        }


        //Player selected buttons
        if (uiPlayer1SelectedChk.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer1SelectedChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            // Toggles between selected and unselected, updating the checkbox mesh to match.
            if (m_player1_isSelected == 1)
            {
                m_uiPlayer1SelectedChkMF.sharedMesh = meshUnselected;
                m_player1_isSelected = 0;
            }
            else
            {
                m_uiPlayer1SelectedChkMF.sharedMesh = meshSelected;
                m_player1_isSelected = 1;
            }
        }
        if (uiPlayer2SelectedChk.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer2SelectedChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            if (m_player2_isSelected == 1)
            {
                m_uiPlayer2SelectedChkMF.sharedMesh = meshUnselected;
                m_player2_isSelected = 0;
            }
            else
            {
                m_uiPlayer2SelectedChkMF.sharedMesh = meshSelected;
                m_player2_isSelected = 1;
            }
        }
        if (uiPlayer3SelectedChk.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer3SelectedChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            if (m_player3_isSelected == 1)
            {
                m_uiPlayer3SelectedChkMF.sharedMesh = meshUnselected;
                m_player3_isSelected = 0;
            }
            else
            {
                m_uiPlayer3SelectedChkMF.sharedMesh = meshSelected;
                m_player3_isSelected = 1;
            }
        }
        if (uiPlayer4SelectedChk.buttonState == RMXGUIButtonStates.Down)
        {
            uiPlayer4SelectedChk.SetBtnUp(true, RMXGUIButtonStates.Up);
            hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownSelect);
            if (m_player4_isSelected == 1)
            {
                m_uiPlayer4SelectedChkMF.sharedMesh = meshUnselected;
                m_player4_isSelected = 0;
            }
            else
            {
                m_uiPlayer4SelectedChkMF.sharedMesh = meshSelected;
                m_player4_isSelected = 1;
            }
        }

        // Example: with the default 4 seconds and the last press at t=10, the sleep animation
        // starts on the first armed frame after t=14.
        if (Time.time - m_creationTime > secondsToCharSleep)
        {
            if (charAsleep != true)
            {
                RMXVFX_Atlas tempAtlas = null;
                // The first RMXVFX_Atlas in each preview's hierarchy plays "sleep"; a preview
                // without one is skipped.
                tempAtlas = uiPlayer1CharPrefab.GetComponentInChildren<RMXVFX_Atlas>();

                if (tempAtlas != null)
                {
                    tempAtlas.Play("sleep");
                }

                tempAtlas = uiPlayer2CharPrefab.GetComponentInChildren<RMXVFX_Atlas>();

                if (tempAtlas != null)
                {
                    tempAtlas.Play("sleep");
                }

                tempAtlas = uiPlayer3CharPrefab.GetComponentInChildren<RMXVFX_Atlas>();

                if (tempAtlas != null)
                {
                    tempAtlas.Play("sleep");
                }

                tempAtlas = uiPlayer4CharPrefab.GetComponentInChildren<RMXVFX_Atlas>();

                if (tempAtlas != null)
                {
                    tempAtlas.Play("sleep");
                }
                // Latched so the animation is started only once until a species press clears it.
                charAsleep = true;
            }
        }
    }


    /// <summary>
    /// Binds a gamepad (1–4) to a player (1–4): the pad number picks the PLYR_n prefix on that
    /// player's mission info, and curJoystickIndex becomes the pad number minus one. Example: (2,
    /// 3) gives player 3 prefix PLYR_2 and index 1. A pad number outside 1–4 leaves the prefix
    /// unchanged but still sets the index. A player number outside 1–4 changes nothing.
    /// </summary>
    public void ReassignGamepadPrefixToPlayer(int newGamepadNum, int playerNum)
    {
        string mapDebugString = string.Empty;

        switch (newGamepadNum)
        {
            case 1:
                if (playerNum == 1)
                {
                    hud.missionControl.player1Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_1;
                }
                if (playerNum == 2)
                {
                    hud.missionControl.player2Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_1;
                }
                if (playerNum == 3)
                {
                    hud.missionControl.player3Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_1;
                }
                if (playerNum == 4)
                {
                    hud.missionControl.player4Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_1;
                }
                break;
            case 2:
                if (playerNum == 1)
                {
                    hud.missionControl.player1Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_2;
                }
                if (playerNum == 2)
                {
                    hud.missionControl.player2Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_2;
                }
                if (playerNum == 3)
                {
                    hud.missionControl.player3Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_2;
                }
                if (playerNum == 4)
                {
                    hud.missionControl.player4Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_2;
                }
                break;
            case 3:
                if (playerNum == 1)
                {
                    hud.missionControl.player1Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_3;
                }
                if (playerNum == 2)
                {
                    hud.missionControl.player2Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_3;
                }
                if (playerNum == 3)
                {
                    hud.missionControl.player3Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_3;
                }
                if (playerNum == 4)
                {
                    hud.missionControl.player4Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_3;
                }
                break;
            case 4:
                if (playerNum == 1)
                {
                    hud.missionControl.player1Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_4;
                }
                if (playerNum == 2)
                {
                    hud.missionControl.player2Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_4;
                }
                if (playerNum == 3)
                {
                    hud.missionControl.player3Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_4;
                }
                if (playerNum == 4)
                {
                    hud.missionControl.player4Info.curPlayerPrefix = RMXUTIL_BELREBEXPad.PLYR_4;
                }
                break;
        }

        // Joystick indices start at 0, while pad numbers start at 1.
        if (playerNum == 1)
        {
            hud.missionControl.player1Info.curJoystickIndex = newGamepadNum - 1;
            mapDebugString = hud.missionControl.player1Info.curPlayerPrefix;
        }
        if (playerNum == 2)
        {
            hud.missionControl.player2Info.curJoystickIndex = newGamepadNum - 1;
            mapDebugString = hud.missionControl.player2Info.curPlayerPrefix;
        }
        if (playerNum == 3)
        {
            hud.missionControl.player3Info.curJoystickIndex = newGamepadNum - 1;
            mapDebugString = hud.missionControl.player3Info.curPlayerPrefix;
        }
        if (playerNum == 4)
        {
            hud.missionControl.player4Info.curJoystickIndex = newGamepadNum - 1;
            mapDebugString = hud.missionControl.player4Info.curPlayerPrefix;
        }

        Debug.Log("ReassignGamepadPrefixToPlayer " + newGamepadNum + " " + playerNum);
    }

    /// <summary>
    /// Rebuilds the pad-to-player mapping from the connected joysticks. Slots with an empty name
    /// are skipped, and the k-th usable pad goes to player k, who becomes human; players beyond the
    /// usable count become AI. Example: names {"", "A", "B"} give usable slots 1 and 2, so player 1
    /// gets pad 2 (index 1), player 2 gets pad 3 (index 2), and players 3 and 4 are AI.
    /// </summary>
    public void AssignGamepadToPlayer()
    {
        // Input.ResetInputAxes zeroes axes and buttons for a frame, so a stick or button held
        // right now reads as neutral.
        Input.ResetInputAxes();
        //Grab all the possible connected gamepads and assign them to a player
        string mapDebugString = string.Empty;
        int[] GPActiveIndex = new int[4];
        bool[] GPStates = new bool[4];
        ArrayList tempJoyNames = new ArrayList();
        ArrayList tempJoyIndex = new ArrayList();

        // The loop records the original slot number of every non-empty name in tempJoyIndex, in
        // parallel with tempJoyNames.
        for (int i = 0; i < Input.GetJoystickNames().Length; i++)
        {
            mapDebugString = mapDebugString +
                "JoystickName[" + i + "] " + Input.GetJoystickNames()[i] + "\n";
            if (Input.GetJoystickNames()[i] != string.Empty)
            {
                tempJoyNames.Add(Input.GetJoystickNames()[i]);
                tempJoyIndex.Add(i);
            }
        }

        Debug.Log("Found " + tempJoyIndex.Count + " useable out of " + Input.GetJoystickNames().Length + " joystick/gamepads \n"
            + mapDebugString);

        // Only four players exist, so usable pads past the fourth are ignored.
        for (int i = 0; i < GPActiveIndex.Length; i++)
        {
            int joyIndex = i;
            // If every reported name is empty, all four players are set to AI, player 1 included.
            if (joyIndex < tempJoyNames.Count)
            {
                joyIndex = (int)tempJoyIndex[i];
                GPStates[i] = true;
                SetPlayerAI(i + 1, false);
                GPActiveIndex[i] = joyIndex;
                // joyIndex + 1 turns the slot number back into the 1-based pad number that
                // ReassignGamepadPrefixToPlayer expects.
                ReassignGamepadPrefixToPlayer(joyIndex + 1, i + 1);
            }
            else
            {
                GPStates[i] = false;
                SetPlayerAI(i + 1);
            }
        }
    }

    /// <summary>
    /// Prepares the screen each time it is shown. It must run before UpdateFromHUD or SetPlayerAI,
    /// because it caches the checkbox MeshFilters they write to; it also restarts the sleep timer.
    /// </summary>
    public void ShowAll()
    {
        m_creationTime = Time.time;
        m_uiPlayer1CPUChkMF = uiPlayer1CPUChk.GetComponent<MeshFilter>();
        m_uiPlayer1SelectedChkMF = uiPlayer1SelectedChk.GetComponent<MeshFilter>();

        m_uiPlayer2CPUChkMF = uiPlayer2CPUChk.GetComponent<MeshFilter>();
        m_uiPlayer2SelectedChkMF = uiPlayer2SelectedChk.GetComponent<MeshFilter>();
        //Disable player 3 by default
        uiPlayer3CPUChk.SetBtnDisabled(true, RMXGUIButtonStates.Up);
        m_uiPlayer3CPUChkMF = uiPlayer3CPUChk.GetComponent<MeshFilter>();
        m_uiPlayer3SelectedChkMF = uiPlayer3SelectedChk.GetComponent<MeshFilter>();

        //Disable player 4 by default
        uiPlayer4CPUChk.SetBtnDisabled(true, RMXGUIButtonStates.Up);
        m_uiPlayer4CPUChkMF = uiPlayer4CPUChk.GetComponent<MeshFilter>();
        m_uiPlayer4SelectedChkMF = uiPlayer4SelectedChk.GetComponent<MeshFilter>();

        uiContinueBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
        uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);

        // Players 2 to 4 get fixed default characters, written straight into missionControl.
        // Player 1 keeps whatever player1_charType already holds.
        player2_charType = SQ_CharType.FOX_SQRL;
        player3_charType = SQ_CharType.SOUTHERN_FLYING_SQRL;
        player4_charType = SQ_CharType.EASTERN_GREY_SQRL;
        hud.missionControl.player2Info.playerType = player2_charType;
        hud.missionControl.player3Info.playerType = player3_charType;
        hud.missionControl.player4Info.playerType = player4_charType;

        // Built in reverse order because every ShowPlayerNChar call rewrites the single shared set
        // of labels. Player 1 goes last, so the labels end up showing its data.
        ShowPlayer4Char(true);
        ShowPlayer3Char(true);
        ShowPlayer2Char(true);
        ShowPlayer1Char(true);

        // Defaults are player 1 human and the rest CPU. They are overridden below whenever
        // joysticks are reported.
        SetPlayerAI(1, false);
        SetPlayerAI(2, true);
        SetPlayerAI(3, true);
        SetPlayerAI(4, true);

        // When any joystick entry is reported, the usable pad count decides who is human and
        // replaces the defaults above.
        if (Input.GetJoystickNames().Length > 0)
        {
            AssignGamepadToPlayer();
        }

        //Reset controller support
        uiConsoleSelectedBtn = uiContinueBtn;
        m_canMove_h = true;
        m_canMove_v = true;
        // The input gate starts armed, but is disarmed if submit is held, pressed or released this
        // frame. That press must then end and a new one begin before submit or cancel act.
        m_canButton = true;
        if (Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT))
        {
            m_canButton = false;
        }
        if (Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT))
        {
            m_canButton = false;
        }
        if (Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT))
        {
            m_canButton = false;
        }
    }

    /// <summary>
    /// Returns continue and back to Up; called before each highlight move.
    /// </summary>
    public void SetAllNavBtnsUp()
    {
        uiContinueBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
        uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
    }

    /// <summary>
    /// Sets one player to CPU or human. numTorF turns the bool into the 0/1 flag that UpdateFromHUD
    /// sums, and the checkbox mesh and missionControl's isAI follow. A player number outside 1–4
    /// does nothing. It needs the MeshFilter cache that ShowAll fills.
    /// </summary>
    public void SetPlayerAI(int playerNum, bool isAI = true)
    {
        int numTorF = 0;
        if (isAI)
        {
            numTorF = 1;
        }
        switch (playerNum)
        {
            case 1:
                if (isAI)
                {
                    m_uiPlayer1CPUChkMF.sharedMesh = meshCPU;
                }
                else
                {
                    m_uiPlayer1CPUChkMF.sharedMesh = meshPlayer;
                }
                m_player1_isCPU = numTorF;
                hud.missionControl.player1Info.isAI = isAI;
                break;
            case 2:
                if (isAI)
                {
                    m_uiPlayer2CPUChkMF.sharedMesh = meshCPU;
                }
                else
                {
                    m_uiPlayer2CPUChkMF.sharedMesh = meshPlayer;
                }
                m_player2_isCPU = numTorF;
                hud.missionControl.player2Info.isAI = isAI;
                break;
            case 3:
                if (isAI)
                {
                    m_uiPlayer3CPUChkMF.sharedMesh = meshCPU;
                }
                else
                {
                    m_uiPlayer3CPUChkMF.sharedMesh = meshPlayer;
                }
                m_player3_isCPU = numTorF;
                hud.missionControl.player3Info.isAI = isAI;
                break;
            case 4:
                if (isAI)
                {
                    m_uiPlayer4CPUChkMF.sharedMesh = meshCPU;
                }
                else
                {
                    m_uiPlayer4CPUChkMF.sharedMesh = meshPlayer;
                }
                m_player4_isCPU = numTorF;
                hud.missionControl.player4Info.isAI = isAI;
                break;
        }
    }

    //Player 1
    public void ShowNextPlayer1Char()
    {
        // Steps to the next entry in availableCharTypes, wrapping to 0 after the last. Example:
        // with 5 types and a current value of 4, 4 + 1 = 5 is greater than 4, so it wraps to 0.
        // The new type's CharTypeToInt value is kept as the index.
        player1_charIndex = hud.charData.CharTypeToInt(player1_charType);
        player1_charIndex++;
        if (player1_charIndex > hud.charData.availableCharTypes.Count - 1)
        {
            player1_charIndex = 0;
        }
        player1_charType = hud.charData.availableCharTypes[player1_charIndex];
        player1_charIndex = hud.charData.CharTypeToInt(player1_charType);
        // Unless the ALPACA_OUT_OF_NOWHERE flag on player 1's achievements is set, landing on
        // ALPACA takes one more step with the same wrap, skipping it.
        if (!hud.missionControl.player1Info.achievements.ALPACA_OUT_OF_NOWHERE)
        {
            if (player1_charType == SQ_CharType.ALPACA)
            {
                player1_charIndex = hud.charData.CharTypeToInt(player1_charType);
                player1_charIndex++;
                if (player1_charIndex > hud.charData.availableCharTypes.Count - 1)
                {
                    player1_charIndex = 0;
                }
                player1_charType = hud.charData.availableCharTypes[player1_charIndex];
                player1_charIndex = hud.charData.CharTypeToInt(player1_charType);
            }
        }
        // Rebuilds the preview and labels for the new type.
        ShowPlayer1Char();
    }

    /// <summary>
    /// Replaces player 1's preview model with a fresh instance of its type's prefab and places it
    /// under uiPlayer1CharPreview. When the index is in range, it also updates the shared labels
    /// and missionControl's playerType.
    /// </summary>
    public void ShowPlayer1Char(bool updateLabels = true)
    {
        // The old instance is destroyed before the new prefab is looked up. If the lookup fails,
        // the slot is left empty and missionControl keeps its previous type.
        Destroy(uiPlayer1CharPrefab);
        GameObject uiTemp = hud.charData.CharTypeToPrefab(player1_charType);
        if (uiTemp != null)
        {
            uiPlayer1CharPrefab = Instantiate(uiTemp, Vector3.zero, Quaternion.identity);
        }
        else
        {
            Debug.LogError("Could not find prefab for P1 " + hud.charData.CharTypeToNameString(player1_charType).ToLower() + " || " + player1_charIndex);
            return;
        }


        // The gameplay sprite is made inert for display: bc is disabled, idle is played, the
        // component is turned off and its playerData points at player 1's info.
        SQ_Player_Sprite tPlayer = uiPlayer1CharPrefab.GetComponent<SQ_Player_Sprite>();
        if (tPlayer != null)
        {
            tPlayer.bc.enabled = false;
            tPlayer.anim.Play("idle");
            tPlayer.enabled = false;
            tPlayer.playerData = hud.missionControl.player1Info;
        }

        uiPlayer1CharPrefab.transform.Rotate(Vector3.up, 180f, Space.World);
        // Scale 2 is set before parenting. Assigning transform.parent keeps world scale, so the
        // model ends up twice its world size whatever the preview's scale.
        uiPlayer1CharPrefab.transform.localScale = Vector3.one * 2f;

        //Disable all gravity
        foreach (Rigidbody iter in uiPlayer1CharPrefab.GetComponentsInChildren<Rigidbody>())
        {
            // Gravity is turned off on every rigidbody so the model stays where it is placed.
            iter.useGravity = false;
        }

        SkinnedMeshRenderer tempSkin = uiPlayer1CharPrefab.GetComponentInChildren<SkinnedMeshRenderer>();
        if (tempSkin != null)
        {
            // Layer is set per GameObject and is not inherited. So the skinned mesh and each
            // MeshRenderer's own object are moved onto the preview's layer individually, and then
            // the root.
            tempSkin.gameObject.layer = uiPlayer1CharPreview.layer;
        }

        MeshRenderer tempMesh = uiPlayer1CharPrefab.GetComponentInChildren<MeshRenderer>();
        if (tempMesh != null)
        {
            tempMesh.gameObject.layer = uiPlayer1CharPreview.layer;
        }

        foreach (MeshRenderer iter in uiPlayer1CharPrefab.GetComponentsInChildren<MeshRenderer>())
        {
            if (iter != null)
            {
                iter.gameObject.layer = uiPlayer1CharPreview.layer;
            }
        }
        uiPlayer1CharPrefab.layer = uiPlayer1CharPreview.layer;
        // Assigning transform.parent keeps the world pose, so localPosition is zeroed afterwards
        // to put the model at the preview's origin.
        uiPlayer1CharPrefab.transform.parent = uiPlayer1CharPreview.transform;
        uiPlayer1CharPrefab.transform.localPosition = Vector3.zero;
        uiPlayer1CharPrefab.transform.Rotate(0f, 180f, 0f);

        // Labels and missionControl are updated only when the index is below charPrefabs.Count.
        // Otherwise the model shows, but playerType keeps its old value.
        if (player1_charIndex < hud.charData.charPrefabs.Count)
        {
            if (updateLabels == true)
            {
                SetCharDataFromBtnInfo(player1_charIndex);
            }
            hud.missionControl.player1Info.playerType = player1_charType;
        }
    }


    //Player 2
    public void ShowNextPlayer2Char()
    {
        // Same stepping and wrap as ShowNextPlayer1Char, using player 2's fields.
        player2_charIndex = hud.charData.CharTypeToInt(player2_charType);
        player2_charIndex++;
        if (player2_charIndex > hud.charData.availableCharTypes.Count - 1)
        {
            player2_charIndex = 0;
        }
        player2_charType = hud.charData.availableCharTypes[player2_charIndex];
        player2_charIndex = hud.charData.CharTypeToInt(player2_charType);
        // The alpaca skip is gated by player 1's ALPACA_OUT_OF_NOWHERE flag, the same flag used
        // for every player.
        if (!hud.missionControl.player1Info.achievements.ALPACA_OUT_OF_NOWHERE)
        {
            if (player2_charType == SQ_CharType.ALPACA)
            {
                player2_charIndex = hud.charData.CharTypeToInt(player2_charType);
                player2_charIndex++;
                if (player2_charIndex > hud.charData.availableCharTypes.Count - 1)
                {
                    player2_charIndex = 0;
                }
                player2_charType = hud.charData.availableCharTypes[player2_charIndex];
                player2_charIndex = hud.charData.CharTypeToInt(player2_charType);
            }
        }
        ShowPlayer2Char();

    }

    /// <summary>
    /// Same steps as ShowPlayer1Char, using player 2's preview parent and missionControl info. A
    /// failed prefab lookup leaves the slot empty.
    /// </summary>
    public void ShowPlayer2Char(bool updateLabels = true)
    {
        Destroy(uiPlayer2CharPrefab);
        GameObject uiTemp = hud.charData.CharTypeToPrefab(player2_charType);
        if (uiTemp != null)
        {
            uiPlayer2CharPrefab = Instantiate(uiTemp, Vector3.zero, Quaternion.identity);
        }
        else
        {
            Debug.LogError("Could not find prefab for P2 " + hud.charData.CharTypeToNameString(player2_charType).ToLower() + " || " + player2_charIndex);
            return;
        }

        SQ_Player_Sprite tPlayer = uiPlayer2CharPrefab.GetComponent<SQ_Player_Sprite>();
        if (tPlayer != null)
        {
            tPlayer.bc.enabled = false;
            tPlayer.anim.Play("idle");
            tPlayer.enabled = false;
            tPlayer.playerData = hud.missionControl.player2Info;
        }


        uiPlayer2CharPrefab.transform.Rotate(Vector3.up, 180f, Space.World);
        uiPlayer2CharPrefab.transform.localScale = Vector3.one * 2f;

        //Disable all gravity
        foreach (Rigidbody iter in uiPlayer2CharPrefab.GetComponentsInChildren<Rigidbody>())
        {
            iter.useGravity = false;
        }

        SkinnedMeshRenderer tempSkin = uiPlayer2CharPrefab.GetComponentInChildren<SkinnedMeshRenderer>();
        if (tempSkin != null)
        {
            tempSkin.gameObject.layer = uiPlayer2CharPreview.layer;
        }

        MeshRenderer tempMesh = uiPlayer2CharPrefab.GetComponentInChildren<MeshRenderer>();
        if (tempMesh != null)
        {
            tempMesh.gameObject.layer = uiPlayer2CharPreview.layer;
        }

        foreach (MeshRenderer iter in uiPlayer2CharPrefab.GetComponentsInChildren<MeshRenderer>())
        {
            if (iter != null)
            {
                iter.gameObject.layer = uiPlayer2CharPreview.layer;
            }
        }
        uiPlayer2CharPrefab.layer = uiPlayer2CharPreview.layer;
        uiPlayer2CharPrefab.transform.parent = uiPlayer2CharPreview.transform;
        uiPlayer2CharPrefab.transform.localPosition = Vector3.zero;
        uiPlayer2CharPrefab.transform.Rotate(0f, 180f, 0f);

        if (player2_charIndex < hud.charData.charPrefabs.Count)
        {
            if (updateLabels == true)
            {
                SetCharDataFromBtnInfo(player2_charIndex);
            }
            hud.missionControl.player2Info.playerType = player2_charType;
        }
    }


    //Player 3
    public void ShowNextPlayer3Char()
    {
        // Same stepping and wrap as ShowNextPlayer1Char, using player 3's fields.
        player3_charIndex = hud.charData.CharTypeToInt(player3_charType);
        player3_charIndex++;
        if (player3_charIndex > hud.charData.availableCharTypes.Count - 1)
        {
            player3_charIndex = 0;
        }
        player3_charType = hud.charData.availableCharTypes[player3_charIndex];
        player3_charIndex = hud.charData.CharTypeToInt(player3_charType);
        // Gated by player 1's ALPACA_OUT_OF_NOWHERE flag, as for the other players.
        if (!hud.missionControl.player1Info.achievements.ALPACA_OUT_OF_NOWHERE)
        {
            if (player3_charType == SQ_CharType.ALPACA)
            {
                player3_charIndex = hud.charData.CharTypeToInt(player3_charType);
                player3_charIndex++;
                if (player3_charIndex > hud.charData.availableCharTypes.Count - 1)
                {
                    player3_charIndex = 0;
                }
                player3_charType = hud.charData.availableCharTypes[player3_charIndex];
                player3_charIndex = hud.charData.CharTypeToInt(player3_charType);
            }
        }

        ShowPlayer3Char();
    }

    /// <summary>
    /// Same steps as ShowPlayer1Char, using player 3's preview parent and missionControl info.
    /// </summary>
    public void ShowPlayer3Char(bool updateLabels = true)
    {
        Destroy(uiPlayer3CharPrefab);
        GameObject uiTemp = hud.charData.CharTypeToPrefab(player3_charType);
        if (uiTemp != null)
        {
            uiPlayer3CharPrefab = Instantiate(uiTemp, Vector3.zero, Quaternion.identity);
        }
        else
        {
            Debug.LogError("Could not find prefab for P3 " + hud.charData.CharTypeToNameString(player3_charType).ToLower() + " || " + player3_charIndex);
            return;
        }

        SQ_Player_Sprite tPlayer = uiPlayer3CharPrefab.GetComponent<SQ_Player_Sprite>();
        if (tPlayer != null)
        {
            tPlayer.bc.enabled = false;
            tPlayer.anim.Play("idle");
            tPlayer.enabled = false;
            tPlayer.playerData = hud.missionControl.player3Info;
        }


        uiPlayer3CharPrefab.transform.Rotate(Vector3.up, 180f, Space.World);
        uiPlayer3CharPrefab.transform.localScale = Vector3.one * 2f;

        //Disable all gravity
        foreach (Rigidbody iter in uiPlayer3CharPrefab.GetComponentsInChildren<Rigidbody>())
        {
            iter.useGravity = false;
        }

        SkinnedMeshRenderer tempSkin = uiPlayer3CharPrefab.GetComponentInChildren<SkinnedMeshRenderer>();
        if (tempSkin != null)
        {
            tempSkin.gameObject.layer = uiPlayer3CharPreview.layer;
        }

        MeshRenderer tempMesh = uiPlayer3CharPrefab.GetComponentInChildren<MeshRenderer>();
        if (tempMesh != null)
        {
            tempMesh.gameObject.layer = uiPlayer3CharPreview.layer;
        }


        foreach (MeshRenderer iter in uiPlayer3CharPrefab.GetComponentsInChildren<MeshRenderer>())
        {
            if (iter != null)
            {
                iter.gameObject.layer = uiPlayer3CharPreview.layer;
            }
        }
        uiPlayer3CharPrefab.layer = uiPlayer3CharPreview.layer;
        uiPlayer3CharPrefab.transform.parent = uiPlayer3CharPreview.transform;
        uiPlayer3CharPrefab.transform.localPosition = Vector3.zero;
        uiPlayer3CharPrefab.transform.Rotate(0f, 180f, 0f);

        if (player3_charIndex < hud.charData.charPrefabs.Count)
        {
            if (updateLabels == true)
            {
                SetCharDataFromBtnInfo(player3_charIndex);
            }
            hud.missionControl.player3Info.playerType = player3_charType;
        }
    }


    //Player 4
    public void ShowNextPlayer4Char()
    {
        // Same stepping and wrap as ShowNextPlayer1Char, using player 4's fields.
        player4_charIndex = hud.charData.CharTypeToInt(player4_charType);
        player4_charIndex++;
        if (player4_charIndex > hud.charData.availableCharTypes.Count - 1)
        {
            player4_charIndex = 0;
        }
        player4_charType = hud.charData.availableCharTypes[player4_charIndex];
        player4_charIndex = hud.charData.CharTypeToInt(player4_charType);
        // Gated by player 1's ALPACA_OUT_OF_NOWHERE flag, as for the other players.
        if (!hud.missionControl.player1Info.achievements.ALPACA_OUT_OF_NOWHERE)
        {
            if (player4_charType == SQ_CharType.ALPACA)
            {
                player4_charIndex = hud.charData.CharTypeToInt(player4_charType);
                player4_charIndex++;
                if (player4_charIndex > hud.charData.availableCharTypes.Count - 1)
                {
                    player4_charIndex = 0;
                }
                player4_charType = hud.charData.availableCharTypes[player4_charIndex];
                player4_charIndex = hud.charData.CharTypeToInt(player4_charType);
            }
        }

        ShowPlayer4Char();
    }

    /// <summary>
    /// Same steps as ShowPlayer1Char, using player 4's preview parent and missionControl info.
    /// </summary>
    public void ShowPlayer4Char(bool updateLabels = true)
    {
        Destroy(uiPlayer4CharPrefab);
        GameObject uiTemp = hud.charData.CharTypeToPrefab(player4_charType);
        if (uiTemp != null)
        {
            uiPlayer4CharPrefab = Instantiate(uiTemp, Vector3.zero, Quaternion.identity);
        }
        else
        {
            Debug.LogError("Could not find prefab for P4 " + hud.charData.CharTypeToNameString(player4_charType).ToLower() + " || " + player4_charIndex);
            return;
        }

        SQ_Player_Sprite tPlayer = uiPlayer4CharPrefab.GetComponent<SQ_Player_Sprite>();
        if (tPlayer != null)
        {
            tPlayer.bc.enabled = false;
            tPlayer.anim.Play("idle");
            tPlayer.enabled = false;
            tPlayer.playerData = hud.missionControl.player4Info;
        }


        uiPlayer4CharPrefab.transform.Rotate(Vector3.up, 180f, Space.World);
        uiPlayer4CharPrefab.transform.localScale = Vector3.one * 2f;

        //Disable all gravity
        foreach (Rigidbody iter in uiPlayer4CharPrefab.GetComponentsInChildren<Rigidbody>())
        {
            iter.useGravity = false;
        }

        SkinnedMeshRenderer tempSkin = uiPlayer4CharPrefab.GetComponentInChildren<SkinnedMeshRenderer>();
        if (tempSkin != null)
        {
            tempSkin.gameObject.layer = uiPlayer4CharPreview.layer;
        }

        MeshRenderer tempMesh = uiPlayer4CharPrefab.GetComponentInChildren<MeshRenderer>();
        if (tempMesh != null)
        {
            tempMesh.gameObject.layer = uiPlayer4CharPreview.layer;
        }

        foreach (MeshRenderer iter in uiPlayer4CharPrefab.GetComponentsInChildren<MeshRenderer>())
        {
            if (iter != null)
            {
                iter.gameObject.layer = uiPlayer4CharPreview.layer;
            }
        }
        uiPlayer4CharPrefab.layer = uiPlayer4CharPreview.layer;
        uiPlayer4CharPrefab.transform.parent = uiPlayer4CharPreview.transform;
        uiPlayer4CharPrefab.transform.localPosition = Vector3.zero;
        uiPlayer4CharPrefab.transform.Rotate(0f, 180f, 0f);

        if (player4_charIndex < hud.charData.charPrefabs.Count)
        {
            if (updateLabels == true)
            {
                SetCharDataFromBtnInfo(player4_charIndex);
            }
            hud.missionControl.player4Info.playerType = player4_charType;
        }
    }


    /// <summary>
    /// Fills the shared labels from the static data of the type that IntToCharType returns for
    /// dInfo. The labels are not per player, so they show whichever player was rebuilt last.
    /// </summary>
    public void SetCharDataFromBtnInfo(int dInfo)
    {
        SQ_CharType tempType = BtnInfoToCharType(dInfo);
        SQ_CharStaticData.SQ_CharData tempData = hud.charData.CharTypeToCharData(tempType);

        //Set the name, possibly to the alt. name
        if (tempData.dAltName != string.Empty)
        {
            // dAltName is used whenever it is not empty; otherwise dName is shown.
            SetCharName(tempData.dAltName);
        }
        else
        {
            SetCharName(tempData.dName);
        }

        SetCharLength(tempData.dLength);
        SetCharWeight(tempData.dWeight);
        // The era label is filled from dSciName.
        SetCharEra(tempData.dSciName);
        SetCharDiet(tempData.dDiet);
    }

    /// <summary>
    /// Each of these setters writes one shared text label directly.
    /// </summary>
    public void SetCharName(string aString)
    {
        uiCharNameTxt.text = aString;
    }

    public void SetCharLength(string aString)
    {
        uiCharLengthTxt.text = aString;
    }

    public void SetCharWeight(string aString)
    {
        uiCharWeightTxt.text = aString;
    }

    public void SetCharEra(string aString)
    {
        uiCharEraTxt.text = aString;
    }

    /// <summary>
    /// Matches exact, case-sensitive diet names. Any other string leaves the previous character's
    /// icon in place.
    /// </summary>
    public void SetCharDiet(string aString)
    {
        switch (aString)
        {
            case "Carnivore":
                uiCharDietIcon.sharedMesh = meshCarnivore;
                break;
            case "Omnivore":
                uiCharDietIcon.sharedMesh = meshOmnivore;
                break;
            case "Herbivore":
                uiCharDietIcon.sharedMesh = meshHerbivore;
                break;
            case "Insectivore":
                uiCharDietIcon.sharedMesh = meshInsectivore;
                break;
        }
    }
    /// <summary>
    /// The TYRANNOSAURUS_REX default is overwritten right away, so the result is whatever
    /// IntToCharType returns.
    /// </summary>
    public SQ_CharType BtnInfoToCharType(int dInfo)
    {
        SQ_CharType tempCharType = SQ_CharType.TYRANNOSAURUS_REX;
        tempCharType = hud.charData.IntToCharType(dInfo);
        return tempCharType;
    }


}
