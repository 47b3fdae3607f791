/*
 * Runs the in-game HUD: a round timer, the intro countdown, score text for four players, health
 * and mod bars with character icons, one combo counter shared by all players, and camera quality
 * settings. During the intro the owning hud calls UpdateFromHUD_MissionIntro repeatedly until it
 * switches the UI to inGame. After that, UpdateFromHUD lowers curTime by one per call, expires the
 * combo and drains mod cooldowns. Player state lives in the player info objects on
 * hud.missionControl: score, magic and combo count are written back there, and the bars read from
 * there. CheckReady, called from Start, fills default text, caches references and clears m_ready
 * if parts are missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 1591

public class SQ_HUD_InGame : MonoBehaviour 
{
    public SQ_HUD hud;
    public TextMesh uiTimeTxt;
    public RMXGUI_GlyphText uiTimeGTxt;
    public BELREBEX_AntiAliasMode camQuality = BELREBEX_AntiAliasMode.NONE;
    public float startingFOV = 60.0f;
    /// <summary>
    /// Seconds left on the round timer; every UpdateFromHUD call subtracts one.
    /// </summary>
    public float curTime = 60;
    /// <summary>
    /// Icon meshes are matched by Mesh.name, such as "normal_&lt;character name&gt;", in FindMesh;
    /// the happy and dead lists follow the same pattern.
    /// </summary>
    public List<Mesh> iconNormalMeshes = new List<Mesh>();
    public List<Mesh> iconHappyMeshes = new List<Mesh>();
    public List<Mesh> iconDeadMeshes = new List<Mesh>();
    /// <summary>
    /// Returned by FindMesh when no list entry matches the built name.
    /// </summary>
    public Mesh iconFailMesh;
    public Material iconMat;
    public TextMesh uiP1ScoreTxt;
    public TextMesh uiP2ScoreTxt;
    public TextMesh uiP3ScoreTxt;
    public TextMesh uiP4ScoreTxt;
    public TextMesh uiScoreGoalTxt;
    public TextMesh uiComboTxt;
    Renderer uiComboRndr;
    public ParticleSystem fx_combo;
    /// <summary>
    /// Running combo total shared by all four players; SetComboText reads it to choose the message
    /// tier.
    /// </summary>
    public int comboAmount;
    /// <summary>
    /// Cached from uiTimeTxt in CheckReady so that ResetTime can restore the original character
    /// size.
    /// </summary>
    public float startCharSize = 1;
    public Animator anim;
    /// <summary>
    /// Counts UpdateFromHUD calls since the last positive AddToCombo; the combo is cleared once it
    /// exceeds comboTimeLimit.
    /// </summary>
    int comboTimeCount;
    public int comboTimeLimit = 5;
    /// <summary>
    /// SetComboText indexes entries 0 to 4, so the list needs at least five; FillComboMsg supplies
    /// defaults for an empty list.
    /// </summary>
    public List<string> comboMsgs = new List<string>();
    public List<string> ratings = new List<string>();
    /// <summary>
    /// Cleared by CheckReady when required meshes or objects are missing; while false, SetTime,
    /// UpdateHealthBar and UpdateModBar do nothing.
    /// </summary>
    bool m_ready = true;

    //UI HealthBars
    public MeshFilter uiP1IconHolder;
    public MeshFilter uiP2IconHolder;
    public MeshFilter uiP3IconHolder;
    public MeshFilter uiP4IconHolder;
    public GameObject uiP1HealthBar;
    public GameObject uiP2HealthBar;
    public GameObject uiP3HealthBar;
    public GameObject uiP4HealthBar;
    public GameObject uiP1ModBar;
    public GameObject uiP2ModBar;
    public GameObject uiP3ModBar;
    public GameObject uiP4ModBar;
    public GameObject uiMissionOver;
    public ParticleSystem uiMissionOverFX;
    public RMXGUI_GlyphText uiCountDownTxt;
    /// <summary>
    /// StartCountdown copies this into curCountdown, and each intro tick decrements it before
    /// display, so the first number shown is one less than this value.
    /// </summary>
    public int maxCountdownSec = 5;
    int curCountdown = 3;

    //Mod Cooldowns
    public bool p1InModCooldown;
    public bool p2InModCooldown;
    public bool p3InModCooldown;
    public bool p4InModCooldown;
    /// <summary>
    /// Remaining cooldown per player, counted down from maxModCooldown by modCooldownIncrement on
    /// each UpdateFromHUD call.
    /// </summary>
    public float curP1ModCooldown;
    public float curP2ModCooldown;
    public float curP3ModCooldown;
    public float curP4ModCooldown;
    public float maxModCooldown = 1.0f;
    /// <summary>
    /// With the defaults of 1.0 and 0.1, a cooldown ends after about ten calls, depending on float
    /// rounding.
    /// </summary>
    public float modCooldownIncrement = 0.1f;

    /// <summary>
    /// Runs the readiness checks and default setup before any HUD update uses the cached
    /// references.
    /// </summary>
    void Start () 
    {
        CheckReady();
        Debug.Log("__________________SQ_HUD_InGame.Start()");
    }

    void Update () 
    {
    }



    /// <summary>
    /// Does nothing once the mission is complete, which freezes the timer, the combo expiry and the
    /// cooldowns.
    /// </summary>
    public void UpdateFromHUD()
    {
        if (!hud.missionControl.missionComplete)
        {
            UpdateTime(curTime - 1);

            // Combo expiry, traced with comboTimeLimit 5: comboTimeCount climbs from 0 to 6 over
            // six calls, and the seventh call sees 6 > 5 and clears the combo. The increment still
            // runs after the reset, leaving the count at 1 until the next positive AddToCombo sets
            // it back to 0.
            if (comboAmount > 0)
            {
                if (comboTimeCount > comboTimeLimit)
                {
                    SetComboText(0);
                }
                comboTimeCount += 1;
            }

            // Each active cooldown drains, and the remaining fraction times 100 is written to the
            // player's magic so that UpdateModBar shows the drain. When the value reaches zero or
            // below, the flag clears and the player's mods are reset.
            if (p1InModCooldown)
            {
                curP1ModCooldown -= modCooldownIncrement;
                hud.missionControl.player1Info.magic = curP1ModCooldown * 100.0f;
                UpdateModBar(1);

                if (curP1ModCooldown <= 0)
                {
                    p1InModCooldown = false;
                    hud.missionControl.player1Info.playerInput.ResetMods();
                }
            }
            if (p2InModCooldown)
            {
                curP2ModCooldown -= modCooldownIncrement;
                hud.missionControl.player2Info.magic = curP2ModCooldown * 100.0f;
                UpdateModBar(2);

                if (curP2ModCooldown <= 0)
                {
                    p2InModCooldown = false;
                    hud.missionControl.player2Info.playerInput.ResetMods();
                }
            }
            if (p3InModCooldown)
            {
                curP3ModCooldown -= modCooldownIncrement;
                hud.missionControl.player3Info.magic = curP3ModCooldown * 100.0f;
                UpdateModBar(3);

                if (curP3ModCooldown <= 0)
                {
                    p3InModCooldown = false;
                    hud.missionControl.player3Info.playerInput.ResetMods();
                }
            }
            if (p4InModCooldown)
            {
                curP4ModCooldown -= modCooldownIncrement;
                hud.missionControl.player4Info.magic = curP4ModCooldown * 100.0f;
                UpdateModBar(4);

                if (curP4ModCooldown <= 0)
                {
                    p4InModCooldown = false;
                    hud.missionControl.player4Info.playerInput.ResetMods();
                }
            }
        }

    }

    /// <summary>
    /// Each call moves the countdown down one step. Traced from 5: the call that reaches 4 shows
    /// "4" and plays the level-start sound, 3 shows "3", 2 shows "LEVEL n START", and 1 shows
    /// "GO!". At 0 the later checks overwrite the digit with "GO!" and then switch the UI to
    /// inGame.
    /// </summary>
    public void UpdateFromHUD_MissionIntro()
    {
        string lvlNum = string.Empty;
        curCountdown -= 1;
        uiCountDownTxt.text = curCountdown.ToString();

        // Only a value of 4 passes both bounds, so the sound plays once per countdown started from
        // 5 or more.
        if (curCountdown < 5 && curCountdown > 3)
        {
            hud.sndManager.PlayUISound(hud.sndManager.levelStart);
        }


        if (hud != null)
        {
            // Level index is zero-based, so it is shown plus one: index 0 reads "LEVEL 1 START".
            lvlNum = (hud.missionControl.curLevelIndex + 1).ToString();
        }


        // These checks run in order without else, so smaller values overwrite the text set by
        // earlier checks.
        if (curCountdown < 3)
        {
            uiCountDownTxt.text = "LEVEL " + lvlNum + " START";
        }
        if (curCountdown < 2)
        {
            uiCountDownTxt.text = "GO!";
        }
        if (curCountdown < 1)
        {
            hud.SwitchUIState(RMXGUI_UI_State.inGame);
        }

    }

    //------------
    // UI INGAME
    #region UI_INGAME

    public void SetTime(string timeStr  = "")
    {
        if (m_ready)
        {
            uiTimeTxt.text = timeStr;
            uiTimeGTxt.text = timeStr;

        }
    }

    public void UpdateTime(float newTime)
    {
        curTime = newTime;

        // Example: 75 seconds gives 1 minute and 15 seconds, shown as "01:15".
        float mins = Mathf.Abs((int)(curTime / 60));
        float seconds = curTime % 60;

        string timeTxt = mins.ToString("00") + ":" + seconds.ToString("00");
        // The text turns yellow below 30 seconds and red below 15. At zero or below the color is
        // left as it was, and ShowTime or ResetTime restores white.
        if (curTime < 30 && curTime > 0)
        {
            uiTimeTxt.color = Color.yellow;
            if (curTime < 15)
            {
                uiTimeTxt.color = Color.red;
            }
        }
        SetTime(timeTxt);

    }

    public void ShowTime()
    {
        uiTimeTxt.gameObject.GetComponent<Renderer>().enabled = true;
        uiTimeTxt.color = Color.white;
    }

    public void HideTime()
    {
        uiTimeTxt.gameObject.GetComponent<Renderer>().enabled = false;
    }

    public void ResetTime(int newTime)
    {
        // Restores the size cached in CheckReady and white color before formatting the new time.
        uiTimeTxt.characterSize = startCharSize;
        uiTimeTxt.color = Color.white;
        UpdateTime(newTime);
    }

    public void StartCountdown()
    {
        // Clears input axes so that buttons held on the previous screen do not act during the
        // countdown.
        Input.ResetInputAxes();
        uiCountDownTxt.gameObject.SetActive(true);
        curCountdown = maxCountdownSec;
    }

    public void HideCountdown()
    {
        uiCountDownTxt.gameObject.SetActive(false);
    }


    public void ShowMissionOver()
    {
        uiMissionOver.SetActive(true);
        // Stopping before Play restarts the effect from the beginning even if it was still
        // running.
        uiMissionOverFX.Stop();
        uiMissionOverFX.Play();

    }
    public void HideMissionOver()
    {
        uiMissionOver.SetActive(false);
        uiMissionOverFX.Stop();
    }




	public void ResetCameraFOVs()
    {
        // Restores the field of view cached from the main camera in CheckReady.
        Camera.main.fieldOfView = startingFOV;
    }




	/// <summary>
	/// Showing only brings back the time and score; the countdown stays hidden until StartCountdown
	/// activates it.
	/// </summary>
	public void Activate(bool active = true)
    {
        if (active)
        {
            ShowTime();
            ShowScore();
        }
        else
        {
            HideCountdown();

            HideTime();
            HideScore();
        }
    }

    /// <summary>
    /// Each mode sets the MSAA sample count and uncaps the target frame rate with -1, then turns
    /// the half-resolution and TV bender effects on or off. Only QUAD_PIXEL uses half resolution,
    /// with a drop factor of 4 on both axes, and only RECT_PIXEL uses the TV bender.
    /// </summary>
    public void UpdateCameraQuality()
    {
        Debug.Log("__________________UpdateCameraQuality()");
        switch(camQuality)
        {
            case BELREBEX_AntiAliasMode.RECT_PIXEL:
                hud.uiOnScreenVFX.DisableHalfRes();
                QualitySettings.antiAliasing = 0;
                Application.targetFrameRate = -1;
                hud.uiOnScreenVFX.SetupTVBender();
                hud.uiOnScreenVFX.EnableTVBender();
                break;
            case BELREBEX_AntiAliasMode.QUAD_PIXEL:
                hud.uiOnScreenVFX.SetupHalfRes();
                hud.uiOnScreenVFX.EnableHalfRes();
                hud.uiOnScreenVFX.camHalfRes.resDropX = 4;
                hud.uiOnScreenVFX.camHalfRes.resDropY = 4;
                QualitySettings.antiAliasing = 0;
                Application.targetFrameRate = -1;
                hud.uiOnScreenVFX.DisableTVBender();
                break;
            case BELREBEX_AntiAliasMode.NONE:
                hud.uiOnScreenVFX.DisableHalfRes();
                QualitySettings.antiAliasing = 0;
                Application.targetFrameRate = -1;
                hud.uiOnScreenVFX.DisableTVBender();
                break;
            case BELREBEX_AntiAliasMode.TWO_AA:
                hud.uiOnScreenVFX.DisableHalfRes();
                QualitySettings.antiAliasing = 2;
                Application.targetFrameRate = -1;
                hud.uiOnScreenVFX.DisableTVBender();
                break;
            case BELREBEX_AntiAliasMode.FOUR_AA:
                hud.uiOnScreenVFX.DisableHalfRes();
                QualitySettings.antiAliasing = 4;
                Application.targetFrameRate = -1;
                hud.uiOnScreenVFX.DisableTVBender();
                break;
            default:
            break;
        }
    }
    #endregion

    //------------
    // UI STATUS
    #region UI_STATUS

    public void SetupStatusHUD()
    {
        // Each icon starts as the normal emote for that player's character type.
        uiP1IconHolder.sharedMesh = FindMesh(SQ_Emote.NORMAL, hud.missionControl.player1Info.playerType);
        uiP2IconHolder.sharedMesh = FindMesh(SQ_Emote.NORMAL, hud.missionControl.player2Info.playerType);
        uiP3IconHolder.sharedMesh = FindMesh(SQ_Emote.NORMAL, hud.missionControl.player3Info.playerType);
        uiP4IconHolder.sharedMesh = FindMesh(SQ_Emote.NORMAL, hud.missionControl.player4Info.playerType);

        Renderer player1IconRndr = uiP1IconHolder.GetComponent<Renderer>();
        Renderer player2IconRndr = uiP2IconHolder.GetComponent<Renderer>();
        Renderer player3IconRndr = uiP3IconHolder.GetComponent<Renderer>();
        Renderer player4IconRndr = uiP4IconHolder.GetComponent<Renderer>();

        uiP1IconHolder.GetComponent<Renderer>().material = iconMat;
        uiP2IconHolder.GetComponent<Renderer>().material = iconMat;
        uiP3IconHolder.GetComponent<Renderer>().material = iconMat;
        uiP4IconHolder.GetComponent<Renderer>().material = iconMat;

        // A local scale of one is a full bar; the update methods shrink only the x axis.
        uiP1HealthBar.transform.localScale = Vector3.one;
        uiP2HealthBar.transform.localScale = Vector3.one;
        uiP3HealthBar.transform.localScale = Vector3.one;
        uiP4HealthBar.transform.localScale = Vector3.one;

        uiP1ModBar.transform.localScale = Vector3.one;
        uiP2ModBar.transform.localScale = Vector3.one;
        uiP3ModBar.transform.localScale = Vector3.one;
        uiP4ModBar.transform.localScale = Vector3.one;

        fx_combo.Stop();

        // Any nonzero argument shows the level's goal; 0 would blank it.
        SetScoreGoal(-1);

        ShowTime();
    }

    /// <summary>
    /// Health divided by maxHealth, clamped to 0..1, becomes the bar's x-scale, so overflow never
    /// stretches the bar past full. A player ID outside 1 to 4 changes nothing.
    /// </summary>
    public void UpdateHealthBar(int playerID)
    {
        Vector3 hBarScale = Vector3.one;
        float newHealth = 1.0f;
        if (m_ready)
        {
            switch (playerID)
            {
                case 1:
                    newHealth = hud.missionControl.player1Info.health / hud.missionControl.player1Info.maxHealth;
                    hBarScale.x = Mathf.Clamp01(newHealth);
                    uiP1HealthBar.transform.localScale = hBarScale;
                    break;
                case 2:
                    newHealth = hud.missionControl.player2Info.health / hud.missionControl.player2Info.maxHealth;
                    hBarScale.x = Mathf.Clamp01(newHealth);
                    uiP2HealthBar.transform.localScale = hBarScale;
                    break;
                case 3:
                    newHealth = hud.missionControl.player3Info.health / hud.missionControl.player3Info.maxHealth;
                    hBarScale.x = Mathf.Clamp01(newHealth);
                    uiP3HealthBar.transform.localScale = hBarScale;
                    break;
                case 4:
                    newHealth = hud.missionControl.player4Info.health / hud.missionControl.player4Info.maxHealth;
                    hBarScale.x = Mathf.Clamp01(newHealth);
                    uiP4HealthBar.transform.localScale = hBarScale;
                    break;
            }
        }
    }

    /// <summary>
    /// The fill is maxMagic/100 times magic/100, clamped to 0..1. For example, maxMagic 100 and
    /// magic 50 give an x-scale of 0.5.
    /// </summary>
    public void UpdateModBar(int playerID)
    {
        Vector3 mBarScale = Vector3.one;
        float newMagic = 1.0f;
        if (m_ready)
        {
            switch (playerID)
            {
                case 1: 
                    newMagic = hud.missionControl.player1Info.maxMagic * 0.01f * (hud.missionControl.player1Info.magic * 0.01f);
                    mBarScale.x = Mathf.Clamp01(newMagic);
                    uiP1ModBar.transform.localScale = mBarScale;
                    break;
                case 2:
                    newMagic = hud.missionControl.player2Info.maxMagic * 0.01f * (hud.missionControl.player2Info.magic * 0.01f);
                    mBarScale.x = Mathf.Clamp01(newMagic);
                    uiP2ModBar.transform.localScale = mBarScale;
                    break;
                case 3:
                    newMagic = hud.missionControl.player3Info.maxMagic * 0.01f * (hud.missionControl.player3Info.magic * 0.01f);
                    mBarScale.x = Mathf.Clamp01(newMagic);
                    uiP3ModBar.transform.localScale = mBarScale;
                    break;
                case 4:
                    newMagic = hud.missionControl.player4Info.maxMagic * 0.01f * (hud.missionControl.player4Info.magic * 0.01f);
                    mBarScale.x = Mathf.Clamp01(newMagic);
                    uiP4ModBar.transform.localScale = mBarScale;
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the chosen player's cooldown to full; the draining happens in UpdateFromHUD. Repeat
    /// calls restart it, and IDs outside 1 to 4 are ignored.
    /// </summary>
    public void StartModCooldown(int playerID)
    {
        switch (playerID)
        {
            case 1:
                StartModCooldownP1();
                break;
            case 2:
                StartModCooldownP2();
                break;
            case 3:
                StartModCooldownP3();
                break;
            case 4:
                StartModCooldownP4();
                break;
        }
    }
    public void StartModCooldownP1()
    {
        curP1ModCooldown = maxModCooldown;
        p1InModCooldown = true;
    }

    public void StartModCooldownP2()
    {
        curP2ModCooldown = maxModCooldown;
        p2InModCooldown = true;
    }

    public void StartModCooldownP3()
    {
        curP3ModCooldown = maxModCooldown;
        p3InModCooldown = true;
    }

    public void StartModCooldownP4()
    {
        curP4ModCooldown = maxModCooldown;
        p4InModCooldown = true;
    }

    /// <summary>
    /// Builds the lower-case character name, replaces "_sqrl" with "_squirrel", adds the emote
    /// prefix, then searches that emote's list by Mesh.name. For example, "Red_Sqrl" becomes
    /// "normal_red_squirrel". When nothing matches, iconFailMesh is kept.
    /// </summary>
    public Mesh FindMesh(SQ_Emote emote, SQ_CharType charType)
    {
        Mesh retMesh = iconFailMesh;

        string meshString = string.Empty;
        meshString = hud.charData.CharTypeToNameString(charType);
        meshString = meshString.ToLower();
        if(meshString.EndsWith("_sqrl"))
        {
            meshString = meshString.Replace("_sqrl", "_squirrel");
        }

        if(emote == SQ_Emote.NORMAL)
        {
            meshString = "normal_" + meshString;
        }
        if (emote == SQ_Emote.HAPPY)
        {
            meshString = "happy_" + meshString;
        }
        if (emote == SQ_Emote.DEAD)
        {
            meshString = "dead_" + meshString;
        }


        if (emote == SQ_Emote.NORMAL)
        {
            for(int i = 0; i < iconNormalMeshes.Count; i++)
            {
                if(iconNormalMeshes[i].name == meshString)
                {
                    retMesh = iconNormalMeshes[i];
                    break;
                }
            }
        }
        if (emote == SQ_Emote.HAPPY)
        {
            for (int i = 0; i < iconHappyMeshes.Count; i++)
            {
                if (iconHappyMeshes[i].name == meshString)
                {
                    retMesh = iconHappyMeshes[i];
                    break;
                }
            }
        }
        if (emote == SQ_Emote.DEAD)
        {
            for (int i = 0; i < iconDeadMeshes.Count; i++)
            {
                if (iconDeadMeshes[i].name == meshString)
                {
                    retMesh = iconDeadMeshes[i];
                    break;
                }
            }
        }
        // Reached only when nothing matched and iconFailMesh is unassigned, or when a list holds a
        // null entry that matched.
        if(retMesh == null)
        {
            Debug.LogError("ERR >>> couldn't find mesh for " + meshString);
        }

        return retMesh;
    }

    #endregion

    //--------
    // UI SCORE
    #region UI_SCORE
    public void ShowScore()
    {
        uiP1ScoreTxt.gameObject.GetComponent<Renderer>().enabled = true;
        uiP2ScoreTxt.gameObject.GetComponent<Renderer>().enabled = true;
        uiP3ScoreTxt.gameObject.GetComponent<Renderer>().enabled = true;
        uiP4ScoreTxt.gameObject.GetComponent<Renderer>().enabled = true;
        uiScoreGoalTxt.gameObject.GetComponent<Renderer>().enabled = true;
        uiComboTxt.gameObject.GetComponent<Renderer>().enabled = true;
    }
    public void HideScore()
    {
        uiP1ScoreTxt.gameObject.GetComponent<Renderer>().enabled = false;
        uiP2ScoreTxt.gameObject.GetComponent<Renderer>().enabled = false;
        uiP3ScoreTxt.gameObject.GetComponent<Renderer>().enabled = false;
        uiP4ScoreTxt.gameObject.GetComponent<Renderer>().enabled = false;
        uiScoreGoalTxt.gameObject.GetComponent<Renderer>().enabled = false;
        uiComboTxt.gameObject.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Also writes zero into every player's stored score and clears the combo and the goal text.
    /// </summary>
    public void ResetScore()
    {
        SetScore(0, 1);
        SetScore(0, 2);
        SetScore(0, 3);
        SetScore(0, 4);
        SetComboText(0);
        SetScoreGoal(0);
    }
    /// <summary>
    /// Adds to the stored score, truncated to int, and passes the total to SetScore. An unknown
    /// player ID yields 0, and SetScore then ignores that ID.
    /// </summary>
    public void AddScore(int score, int plyrId)
    {
        int newScore = 0;
        switch (plyrId)
        {
            case 1:
                newScore = (int)hud.missionControl.player1Info.playerScore + score;
                break;
            case 2:
                newScore = (int)hud.missionControl.player2Info.playerScore + score;
                break;
            case 3:
                newScore = (int)hud.missionControl.player3Info.playerScore + score;
                break;
            case 4:
                newScore = (int)hud.missionControl.player4Info.playerScore + score;
                break;
        }
        SetScore(newScore, plyrId);
    }
    /// <summary>
    /// Updates both the on-screen "P1-120" style text and the player's stored score, so the two
    /// stay in step.
    /// </summary>
    public void SetScore(int score, int plyrId)
    {

        switch(plyrId)
        {
            case 1:
                uiP1ScoreTxt.text = "P1-" + score;
                hud.missionControl.player1Info.playerScore = score;
                break;
            case 2:
                uiP2ScoreTxt.text = "P2-" + score;
                hud.missionControl.player2Info.playerScore = score;
                break;
            case 3:
                uiP3ScoreTxt.text = "P3-" + score;
                hud.missionControl.player3Info.playerScore = score;
                break;
            case 4:
                uiP4ScoreTxt.text = "P4-" + score;
                hud.missionControl.player4Info.playerScore = score;
                break;
        }
    }
    /// <summary>
    /// With a current level the goal text comes from its objective, or a blank. A scoreGoal of 0,
    /// the default, blanks it afterwards in every case.
    /// </summary>
    public void SetScoreGoal(int scoreGoal = 0)
    {
        if(hud.missionControl.curLevel != null)
        {
            if (hud.missionControl.curLevel.useScoreObjective)
            {
                int newScoreObjective = hud.missionControl.curLevel.scoreObjective;
                uiScoreGoalTxt.text = "GOAL " + newScoreObjective;
            }
            else
            {
                // A single space, rather than an empty string, is used to blank the text.
                uiScoreGoalTxt.text = " ";
            }
        }

        if (scoreGoal == 0)
        {
            uiScoreGoalTxt.text = " ";
        }
    }
    /// <summary>
    /// Tiers: 1 uses message 0, 2 to 3 use 1, 4 to 5 use 2, 6 to 7 use 3, and 8 or more use 4. From
    /// 4 upward the combo effect also plays. Zero blanks the text with a space and -1 with an empty
    /// string, and both reset the counters and the animation. Other negative values change nothing.
    /// </summary>
    public void SetComboText(int amount)
    {
        if (amount > 0)
        {
            uiComboRndr.enabled = true;
            // Changing sharedMaterial recolors every renderer that uses this material, not just
            // the combo text.
            uiComboRndr.sharedMaterial.SetColor("_Color", Color.white);
            anim.Play("sqrl_uicombo_add_anim", 0, 0);

            if (amount == 1)
            {
                uiComboTxt.text = amount + " " + comboMsgs[0];
            }
            if (amount >= 2 && amount < 4)
            {
                uiComboTxt.text = amount + " " + comboMsgs[1];
            }
        }

        if (amount >= 4)
        {
            fx_combo.Play();
            if (amount < 6)
            {
                uiComboTxt.text = amount + " " + comboMsgs[2];
            }
            if (amount >= 6 && amount < 8)
            {
                uiComboTxt.text = amount + " " + comboMsgs[3];
            }
            if (amount >= 8)
            {
                uiComboTxt.text = amount + " " + comboMsgs[4];
            }
        }
        if (amount == 0)
        {
            uiComboTxt.text = " ";
            comboAmount = 0;
            comboTimeCount = 0;
            fx_combo.Stop();
            anim.Play("sqrl_uicombo_idle_anim", 0, 0);
        }
        if (amount == -1)
        {
            uiComboTxt.text = string.Empty;
            comboAmount = 0;
            comboTimeCount = 0;
            fx_combo.Stop();
            anim.Play("sqrl_uicombo_idle_anim", 0, 0);
        }
    }

    /// <summary>
    /// The per-player comboCount and the shared comboAmount both change. Only a positive amount
    /// restarts the expiry timer, so a negative one lowers the total without extending it.
    /// </summary>
    public void AddToCombo(int amount, int playerID)
    {
        if (playerID == 1)
        {
            hud.missionControl.player1Info.comboCount += amount;
        }
        if (playerID == 2)
        {
            hud.missionControl.player2Info.comboCount += amount;
        }
        if (playerID == 3)
        {
            hud.missionControl.player3Info.comboCount += amount;
        }
        if (playerID == 4)
        {
            hud.missionControl.player4Info.comboCount += amount;
        }
        if (amount > 0)
        {
            comboTimeCount = 0;
        }
        comboAmount += amount;
        SetComboText(comboAmount);
    }
    /// <summary>
    /// With an empty list, six defaults are added and RemoveRange(0, 0) removes none of them, which
    /// leaves all six.
    /// </summary>
    public void FillComboMsg()
    {
        if(comboMsgs.Count < 1 || comboMsgs.Count < 5)
        {
            //keep the messages set, the defaults follow from the next tier on
            int setCount = comboMsgs.Count;
            comboMsgs.Add("COMBO!");
            comboMsgs.Add("GOOD COMBO!");
            comboMsgs.Add("GREAT COMBO!");
            comboMsgs.Add("AMAZING COMBO!");
            comboMsgs.Add("EXCELLENT COMBO!");
            comboMsgs.Add("INCREDIBLE COMBO!");
            comboMsgs.RemoveRange(setCount, setCount);
        }
    }

    /// <summary>
    /// Fills thirteen rating strings only when the list is empty, so ratings set in the inspector
    /// are kept.
    /// </summary>
    public void FillRatingsMsg()
    {
        if(ratings.Count < 1)
        {
            ratings.Add("HIGH FIVE!");
            ratings.Add("OK!");
            ratings.Add("GREAT!");
            ratings.Add("GOOD JOB!");
            ratings.Add("EXCELLENT!");

            ratings.Add("WHOA!");
            ratings.Add("MANIAC!");
            ratings.Add("FAR OUT!");
            ratings.Add("SPEED OVERLOAD!");
            ratings.Add("INSANE!");

            ratings.Add("GNARLY!");
            ratings.Add("TUBULAR!");
            ratings.Add("RADICAL!");
        }
    }


    #endregion

    /// <summary>
    /// Sets m_ready to true first, so each failed check below can clear it; the readiness result is
    /// rebuilt on every call.
    /// </summary>
    public void CheckReady()
    {
        m_ready = true;

        FillComboMsg();
        FillRatingsMsg();
        
        if(fx_combo != null)
        {
            fx_combo.Stop();
        }
        // The combo renderer is cached here because SetComboText uses it directly for any positive
        // amount.
        if(uiComboRndr == null && uiComboTxt != null)
        {
            uiComboRndr = uiComboTxt.GetComponent<Renderer>();
        }


        if(iconNormalMeshes.Count < 1)
        {
            Debug.LogError("ERR >> iconNormalMeshes empty");
            m_ready = false;
        }
        if (iconHappyMeshes.Count < 1)
        {
            Debug.LogError("ERR >> iconHappyMeshes empty");
            m_ready = false;
        }
        if (iconDeadMeshes.Count < 1)
        {
            Debug.LogError("ERR >> iconDeadMeshes empty");
            m_ready = false;
        }



        if (uiP1HealthBar == null)
        {
            Debug.LogError("ERR >> uiP1HealthBar is null");
            m_ready = false;
        }
        if (uiP1ModBar == null)
        {
            Debug.LogError("ERR >> uiP1ModBar is null");
            m_ready = false;
        }

        if (uiTimeTxt == null)
        {
            m_ready = false;
        }
        if(uiTimeGTxt == null)
        {
            m_ready = false;
        }
        // Caches the time text's starting size and resets it to white, even when other checks have
        // failed.
        if (uiTimeTxt != null)
        {
            startCharSize = uiTimeTxt.characterSize;
            uiTimeTxt.color = Color.white;
        }

        if (uiMissionOver == null)
        {
            m_ready = false;
        }
        if (uiMissionOverFX == null)
        {
            m_ready = false;
        }

        if (uiCountDownTxt == null)
        {
            m_ready = false;
        }

        // Camera.main finds the camera tagged MainCamera; this value is what ResetCameraFOVs
        // restores.
        startingFOV = Camera.main.fieldOfView;

    }

}
