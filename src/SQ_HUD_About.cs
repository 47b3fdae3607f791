/*
 * Runs the About screen's gamepad controls each time the HUD calls UpdateFromHUD. Pushing the
 * stick up or down moves the highlight between linked buttons, submit presses the highlighted
 * button, and cancel presses the back button. Pressed buttons are reset and then handled: back
 * returns to the main menu, and the alpaca button counts taps toward achievements. ShowAll should
 * run when the screen opens so the highlight starts on the back button.
 */
using UnityEngine;

public class SQ_HUD_About : MonoBehaviour {





	public SQ_HUD 	hud;	
	

	public RMXGUIButton 	uiBackBtn;
	public RMXGUIButton	uiAlpacaBtn;
	public int alpacaTaps = 0;
	public int swagTaps = 0;
	
	public RMXGUIButton		uiConsoleSelectedBtn;
	
	/// <summary>
	/// Stays false until a fresh submit or cancel press is seen here, so releasing a button held
	/// over from another screen does nothing.
	/// </summary>
	public bool 	m_canButton = false;
	public bool		m_canMove 	= true;
	

	void Start () 
	{
		alpacaTaps = 0;
		uiAlpacaBtn.enabled = true;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void UpdateFromHUD() {
		// if joystick back to 0, allowble to joystick move next time;
		if(Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL)<0.2f &&Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL)>-0.2f)
		{
			m_canMove=true;
			if( uiConsoleSelectedBtn !=null )
			{
				if(uiConsoleSelectedBtn.buttonState != RMXGUIButtonStates.Down)
				{
					uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
				}
			}
			
			// Falls back to the back button when nothing is highlighted yet.
			if ( uiConsoleSelectedBtn ==null )
			{
				uiConsoleSelectedBtn = uiBackBtn;
				uiConsoleSelectedBtn.SetBtnOver(true, RMXGUIButtonStates.Up);
			}
		}
		
		if(m_canMove)
		{
			if ( Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) > 0.7f ) {

				if(uiConsoleSelectedBtn.controller_above!=null){
					m_canMove = false;
					SetAllNavBtnsUp();
					hud.sndManager.PlayUISound( hud.sndManager.uiBtnDownSelect );
					
					uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
					uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_above;
				}
			}
			
			
			if ( Input.GetAxis(RMXUTIL_BELREBEXPad.VERTICAL) < -0.7f ) {

				if(uiConsoleSelectedBtn.controller_below!=null){
					m_canMove = false;
					SetAllNavBtnsUp();
					hud.sndManager.PlayUISound( hud.sndManager.uiBtnDownSelect );
					uiConsoleSelectedBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
					uiConsoleSelectedBtn = uiConsoleSelectedBtn.controller_below;
				}
			}

			
		}
		
		
		if ( Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)) {

			m_canButton =true;
		}

		if ( Input.GetButtonDown(RMXUTIL_BELREBEXPad.CANCEL)) {

			m_canButton =true;
		}
		
		// Returns before the release checks below, so nothing is activated while the gate is
		// closed.
		if(m_canButton==false)
		{
			return;
		}
		
		if ( Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)) {

			uiConsoleSelectedBtn.SetBtnDown(true, RMXGUIButtonStates.Up);
		}
		
		if ( Input.GetButtonUp(RMXUTIL_BELREBEXPad.CANCEL)) {
			uiBackBtn.SetBtnDown(true, RMXGUIButtonStates.Up);

		}
		
		// A Down state is handled here whether a touch or the submit release caused it.
		if(uiBackBtn.buttonState == RMXGUIButtonStates.Down)
		{
			uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			hud.sndManager.PlayUISound( hud.sndManager.uiBtnDownBack );
			hud.PlayBtnVFX(uiBackBtn.gameObject);
			
			hud.SwitchUIState( RMXGUI_UI_State.main_menu );
		}
		if(uiAlpacaBtn.buttonState == RMXGUIButtonStates.Down)
		{
			uiAlpacaBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
			TapAlpaca();
		}
	}
	
	public void TapAlpaca()
	{
		alpacaTaps ++;
		swagTaps ++;
		hud.uiOnScreenVFX.PlayButtonPushFX(uiAlpacaBtn.gameObject);
		// Fires on the fourth tap (4 > 3), then the count restarts.
		if(alpacaTaps > 3)
		{
			alpacaTaps = 0;
			uiAlpacaBtn.enabled = false;
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownPause);
			hud.PlayBtnVFX(uiAlpacaBtn.gameObject);
			hud.achievementManager.PlayAchievementType(SQ_AchievementType.ALPACA_OUT_OF_NOWHERE);
		}
		
		// swagTaps is never reset by the alpaca achievement, so this fires on the seventh tap
		// overall.
		if(swagTaps > 6)
		{
			swagTaps = 0;
			uiAlpacaBtn.enabled = false;
			hud.sndManager.PlayUISound(hud.sndManager.uiBtnDownPause);
			hud.PlayBtnVFX(uiAlpacaBtn.gameObject);
			hud.achievementManager.PlayAchievementType(SQ_AchievementType.SWAG_OVERLOAD);
		}
	}
	
	public void ShowAll(){
		Input.ResetInputAxes();

		uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiAlpacaBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiConsoleSelectedBtn = uiBackBtn;
		
		m_canButton = true;
		
		// Any submit state while opening closes the gate until a new press.
		if ( Input.GetButton(RMXUTIL_BELREBEXPad.SUBMIT)) {
			m_canButton = false;

		}
		
		if ( Input.GetButtonDown(RMXUTIL_BELREBEXPad.SUBMIT)) {
			m_canButton = false;

		}
		
		if ( Input.GetButtonUp(RMXUTIL_BELREBEXPad.SUBMIT)) {
			m_canButton = false;
		}
	}
	
	public void SetAllNavBtnsUp() {
		uiBackBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
		uiAlpacaBtn.SetBtnUp(true, RMXGUIButtonStates.Up);
	}
	
}
