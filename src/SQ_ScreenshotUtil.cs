/*
 * Renders one camera into an offscreen texture and saves the pixels as a PNG file; TakeIcon is a
 * shortcut that writes into the persistent data folder.
 */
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
		// ReadPixels copies from RenderTexture.active, so the camera must render into rt and rt
		// must be made active before the read. Both links are then cleared before rt is destroyed.
		RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
		camera.targetTexture = rt;
		Texture2D screenShot = new Texture2D(resWidth, resHeight, txrFormat, false);
		camera.Render();
		RenderTexture.active = rt;
		screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
		camera.targetTexture = null;
		RenderTexture.active = null;
		Destroy(rt);
		System.IO.Directory.CreateDirectory(filePath);
		// The path is joined by plain concatenation, so filePath needs its trailing separator; for
		// example, TakeIcon(cam, "icon", ...) writes persistentDataPath + "/icon.png".
		System.IO.File.WriteAllBytes(filePath + fileName + ".png", screenShot.EncodeToPNG());
		Destroy(screenShot);
	}
	
	public static void TakeIcon(Camera camera, 
	                               string fileName, 
	                               int resWidth, 
	                               int resHeight, 
	                               TextureFormat txrFormat) {
		TakeScreenshot(camera, fileName, resWidth, resHeight, txrFormat, false, Application.persistentDataPath + "/");
	}
}
