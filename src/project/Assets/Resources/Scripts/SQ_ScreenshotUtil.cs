using UnityEngine;

public class SQ_ScreenshotUtil : MonoBehaviour {
	private static GameObject _depthNormalCam;
	public static int rWidth = 1024;
	public static int rHeight = 1024;
	
	// Update is called once per frame
	void Update () {
	}
	
	public static void TakeScreenshot(Camera camera, 
	                           string fileName, 
	                           int resWidth, 
	                           int resHeight, 
	                           TextureFormat txrFormat, 
	                           bool insideAssets = true, 
	                           string filePath = "") {
	}
	
	public static void TakeIcon(Camera camera, 
	                               string fileName, 
	                               int resWidth, 
	                               int resHeight, 
	                               TextureFormat txrFormat) {
	}
}
