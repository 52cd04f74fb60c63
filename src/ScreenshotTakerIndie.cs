/*
 * Saves a PNG of the whole screen when the P key is pressed: Update starts the TakeScreenShot
 * coroutine, which waits for the frame to finish, reads and encodes the pixels, and writes the
 * file. In the editor the file goes into a Screenshots folder under the data path with a
 * timestamped name; otherwise it goes one level up, numbered by a counter kept across shots.
 */
using UnityEngine;
using System.Collections;
using System.IO;

[System.Serializable]
public class ScreenshotTakerIndie : MonoBehaviour {
	
	public Camera currentCamera;

	private int currentImageNumber = 1;

	public virtual void Start(){
		currentCamera = 
        GameObject.FindWithTag("MainCamera").GetComponent("Camera") as Camera;
    }

	public virtual void Update () {
		if(Input.GetKeyDown("p")){  
			StartCoroutine(TakeScreenShot());
		}
	} 
	
	public virtual IEnumerator TakeScreenShot(){
		int resWidth = Screen.width;
		int resHeight =  Screen.height;
		Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
		// The wait comes before ReadPixels because reading earlier in the frame would capture a
		// screen that has not finished rendering.
		yield return new WaitForEndOfFrame();
		screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0, false);
		currentCamera.targetTexture = null;
		byte[] bytes = screenShot.EncodeToPNG();
		Debug.Log(resWidth.ToString() + "x" +
					resHeight.ToString() + "_level_-" +
					Application.loadedLevel + "-" +
					currentImageNumber + ".png Saved"
		);
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
			Directory.CreateDirectory(Application.dataPath + "/Screenshots");
			File.WriteAllBytes(Application.dataPath + "/Screenshots/" + resWidth.ToString() + "x" + resHeight.ToString() + "_level_-" + Application.loadedLevel + "-"+ System.DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss")+".png", bytes);
		} else {
			Directory.CreateDirectory(Application.dataPath + "/../Screenshots");
			File.WriteAllBytes(Application.dataPath + "/../Screenshots/" + resWidth.ToString() + "x" + resHeight.ToString() + "_level_-" + Application.loadedLevel + "-"+ currentImageNumber + ".png", bytes);
		}
		currentImageNumber++;
		// Frees the texture right away, since each shot creates a new full-screen texture.
		DestroyImmediate(screenShot);
	}

	public virtual void Main() {
		
	}
}
