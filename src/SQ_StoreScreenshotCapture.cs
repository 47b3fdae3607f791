/*
 * Captures screenshots from up to six cameras when a platform key is pressed, writing one PNG per
 * camera through SQ_ScreenshotUtil.TakeScreenshot into a platform and aspect-ratio folder under
 * the persistent data path. Awake can force a quality level and anti-aliasing setting first.
 * Update watches four keys that differ only in the folder name they pass on. CaptureScreenshot
 * then works out the resolution, builds folder and file names, and renders each assigned camera in
 * turn. captureCam is required, while the other five cameras are skipped when left empty.
 */
using UnityEngine;

public class SQ_StoreScreenshotCapture : MonoBehaviour {
	
	// SCREENSHOT SETUP -- 4 slots for cameras to make a single screenshot from all rendered into it
	public Camera captureCam;
	/// <summary>
	/// Each camera here and below is rendered to a separate PNG, told apart by a tag such as _Cam2_
	/// or _ui_ in the file name.
	/// </summary>
	public Camera capture2Cam, capture3Cam, capture4Cam;
	public Camera captureUICam;
	public Camera captureUI3DCam;
	
	public int qualitySetting;
	public bool useMaxQuality;
	public bool useCurrentScreenRes;
	public int antiAliasing;
	private int savedQualitySetting;
	private int savedAntiAliasing;
	
	public TextureFormat txrFormat = TextureFormat.RGB24;
	public bool useTempClearFlag = true;
	public CameraClearFlags tempClearFlag = CameraClearFlags.Depth;
	public Color clearColor = Color.black;
	
	/// <summary>
	/// The UI cameras use their own texture formats, ARGB32 by default, so their files can keep an
	/// alpha channel.
	/// </summary>
	public TextureFormat txrUIFormat = TextureFormat.ARGB32;
	public bool useTempUIClearFlag = true;
	public CameraClearFlags tempClearUIFlag = CameraClearFlags.Depth;
	public Color clearColorUI = Color.black;
	
	public TextureFormat txrUI3DFormat = TextureFormat.ARGB32;
	public bool useTempUI3DClearFlag = true;
	public CameraClearFlags tempClearUI3DFlag = CameraClearFlags.Depth;
	public Color clearColorUI3D = Color.black;
	
	private bool m_ready = true;
	
	public bool useCurrentQualitySetting = true;
	
	public KeyCode screenshotKey = KeyCode.F4; // PC.
	public KeyCode screenshotIOSKey = KeyCode.F5; // iOS.
	public KeyCode screenshotMacKey = KeyCode.F6; // Mac.
	public KeyCode screenshotAndroidKey = KeyCode.F7; // Android.
	
	private float savedTimeScale = 1;
	
	private CameraClearFlags savedCamClearFlag = CameraClearFlags.Color;
	private CameraClearFlags savedUICamClearFlag = CameraClearFlags.Color;
	private CameraClearFlags savedUI3DCamClearFlag = CameraClearFlags.Color;
	private Color savedCamClearColor = Color.cyan;
	private Color savedUICamClearColor = Color.yellow;
	private Color savedUI3DCamClearColor = Color.magenta;
	
	// Use this for initialization
	void Awake () {
		if(useMaxQuality) {
			// Picks the last entry in the project's quality list; with six levels this is index 5.
			// It takes effect only when useCurrentQualitySetting is false, since only then is the
			// level applied.
			qualitySetting = QualitySettings.names.Length - 1;
		}
		if(!useCurrentQualitySetting) {
			QualitySettings.SetQualityLevel(qualitySetting);
			QualitySettings.antiAliasing = antiAliasing;
		}
	}
	
	// Use this for initialization
	void Start () {
		if(m_ready) {
		}else{
			Debug.Log(">>>> FAIL. Improper screenshot setup.");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame the key is pressed, so one press gives one set of
		// captures; the last argument becomes the subfolder, such as PC/.
		if(Input.GetKeyDown(screenshotKey)) { CaptureScreenshot("sqrl", 0, 0, "PC"); }
		if(Input.GetKeyDown(screenshotIOSKey)) { CaptureScreenshot("sqrl", 0, 0, "iOS"); }
		if(Input.GetKeyDown(screenshotMacKey)) { CaptureScreenshot("sqrl", 0, 0, "Mac"); }
		if(Input.GetKeyDown(screenshotAndroidKey)) { CaptureScreenshot("sqrl", 0, 0, "Android"); }
	}
	
	void CaptureScreenshot(string shotNameStr, int width_res=0, 
	                       int height_res=0, 
	                       string dir = "") {
		string path = string.Empty;
		string path2 = string.Empty;
		string path3 = string.Empty;
		string path4 = string.Empty;
		string pathUI = string.Empty;
		string pathUI3D = string.Empty;
		string name1 = string.Empty;
		string name2 = string.Empty;
		string name3 = string.Empty;
		string name4 = string.Empty;
		string nameUI = string.Empty;
		string nameUI3D = string.Empty;
		
		// Only zero arguments are replaced. currentResolution is the display's resolution, while
		// Screen.width and Screen.height are the size of the game window or view.
		if(useCurrentScreenRes) {
			if(width_res == 0) {
				width_res = Screen.currentResolution.width;
			}
			
			if(height_res == 0) {
				height_res = Screen.currentResolution.height;
			}
		}else{
			if(width_res == 0) {
				width_res = Screen.width;
			}
			if(height_res == 0) {
				height_res = Screen.height;
			}
		}
		
		if(dir != string.Empty) {
			dir = dir + "/";
		}
		
		// Seconds since startup tell apart captures taken at different times; the float's text,
		// including its decimal separator, follows the current culture.
		string timeStampStr = Time.realtimeSinceStartup.ToString();
		
		// The aspect folder key is the width-to-height ratio times 100, truncated. For example,
		// 1920x1080 gives 1.777..., then 177, so aspectRatio_177, while 1080x1920 gives
		// aspectRatio_56.
		float aspW = (float)width_res / height_res;
		int aspectW = (int)(aspW * 100);
		
		string aspectWStr = "aspectRatio_" + aspectW.ToString();

		// Every camera's folder works out to the same dir plus aspect folder, so all files from
		// one capture land together, as in PC/aspectRatio_177/.
		path = dir + string.Empty + 
			aspectWStr + "/";
		
		name1 = timeStampStr+"_"+shotNameStr+"_Cam1_"+width_res.ToString()+"x"+height_res.ToString();
		
		if(capture2Cam != null) {
			path2 = dir + string.Empty + 
				aspectWStr + "/";
			
			name2 = timeStampStr+"_"+shotNameStr+"_Cam2_"+width_res.ToString()+"x"+height_res.ToString();
		}
		if(capture3Cam != null) {
			path3 = dir + string.Empty + 
				aspectWStr + "/";
			
			name3 = timeStampStr+"_"+shotNameStr+"_Cam3_"+width_res.ToString()+"x"+height_res.ToString();
		}
		if(capture4Cam != null) {
			path4 = dir + string.Empty + 
				aspectWStr + "/";
			
			name4 = timeStampStr+"_"+shotNameStr+"_Cam4_"+width_res.ToString()+"x"+height_res.ToString();
		}
		
		pathUI = dir + string.Empty + 
			aspectWStr + "/";
		
		nameUI = timeStampStr+"_"+shotNameStr+"_ui_"+width_res.ToString()+"x"+height_res.ToString();
		
		pathUI3D = dir + string.Empty +
			aspectWStr + "/";
		
		nameUI3D = timeStampStr+"_"+shotNameStr+"_ui3D_"+width_res.ToString()+"x"+height_res.ToString();
		
		Debug.Log("< Taking icon for "+name1+" in "+path);
		// A full output path looks like
		// persistentDataPath/PC/aspectRatio_177/12.5_sqrl_Cam1_1920x1080.png. captureCam is
		// rendered without a null check, so it must be assigned.
		string root = Application.persistentDataPath + "/";
		SQ_ScreenshotUtil.TakeScreenshot(captureCam, name1, width_res, height_res, txrFormat, false, root + path);
		if(capture2Cam != null) { SQ_ScreenshotUtil.TakeScreenshot(capture2Cam, name2, width_res, height_res, txrFormat, false, root + path2); }
		if(capture3Cam != null) { SQ_ScreenshotUtil.TakeScreenshot(capture3Cam, name3, width_res, height_res, txrFormat, false, root + path3); }
		if(capture4Cam != null) { SQ_ScreenshotUtil.TakeScreenshot(capture4Cam, name4, width_res, height_res, txrFormat, false, root + path4); }
		if(captureUICam != null) { SQ_ScreenshotUtil.TakeScreenshot(captureUICam, nameUI, width_res, height_res, txrUIFormat, false, root + pathUI); }
		if(captureUI3DCam != null) { SQ_ScreenshotUtil.TakeScreenshot(captureUI3DCam, nameUI3D, width_res, height_res, txrUI3DFormat, false, root + pathUI3D); }
	}
}
