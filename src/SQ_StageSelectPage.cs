using UnityEngine;
using System.Collections.Generic;

public class SQ_StageSelectPage : MonoBehaviour {
	public RMXGUIButton uiForwardBtnAboveBtn;
	public RMXGUIButton uiBackBtnAboveBtn;

	/// <summary>
	/// Starts as an empty list rather than null, so it can be iterated immediately.
	/// </summary>
	public List<RMXGUIButton> uiStageButtons = new List<RMXGUIButton>(); 

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
