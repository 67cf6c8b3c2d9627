/*
 * Captures the main camera view with chosen objects swapped in or out, then offers to share it and
 * grants a daily reward. A tap starts TakeScreenShot, which waits for the end of the frame and
 * flips objectsToShow on and objectsToHide off. It also hides this object's own renderer, renders
 * the camera into a new texture, then restores everything. Finally PostImage runs the same age
 * check as the other share button.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System.Collections.Generic;
using Prime31;

public class FacebookShareButtonGameplay : MonoBehaviour {

	public GameObject[] objectsToShow;
	public GameObject[] objectsToHide;

	private Texture2D texture;

	void OnMouseDown(){
		StartCoroutine(TakeScreenShot());
	}

	void PostImage()
	{
		if(AgeInput.validAge)
		{
			CheckLogin();
		}
		else if(WindowsManager.blockSharing)
		{
			GenericWindow.ShowSingleOption("Children are not allowed to use some functionality of the app but you can still play games of the app.", null);
		}
		else 
		{
			AgeWindow.Show("Input the year you were born.", CheckLogin);
		}
	}

	private void CheckLogin()
	{
		ShareFacebook();
	}

	private void ShareFacebook(){
		Invoke("AskPostFacebook",.1f);
	}

	private void AskPostFacebook(){
		GenericWindow.ShowTwoOptions("Do you want to share your score?", PostFacebook, null);
	}

	private void PostFacebook()
	{
		if(texture == null)
		{
			FacebookManager.Share("Miraria Eye screenshot! #Mirariaworld");
		}
		else
		{
			FacebookManager.Share("Miraria Eye screenshot! #Mirariaworld", texture);
		}

		StartCoroutine("OnPostOverride");
		
	}

	private IEnumerator OnPostOverride()
	{
		// The reward is handled after a fixed two-second wait and does not depend on any posting
		// result.
		yield return new WaitForSeconds(2f);
		
		if(Dailies.ExchangeDaily(Dailies.DailiesTypes.DailyFacebookShare))
		{
			GameManager.instance.IncreaseGansipoints(100);
			ApplicationManager.instance.Save();
			GenericWindow.ShowSingleOption("Here you have 100 gansipoints as reward.",null);
		}
		else
		{
			GenericWindow.ShowSingleOption("You can only get the reward once per day.", null);
		}
		
	}
	
	public IEnumerator TakeScreenShot ()
	{
		yield return new WaitForEndOfFrame();
		
		foreach(GameObject o in objectsToShow)
		{
			o.SetActive(true);
		}
		
		foreach(GameObject o in objectsToHide)
		{
			o.SetActive(false);
		}
		
		GetComponent<Renderer>().enabled = false;
		
		// The previous capture is destroyed before it is replaced, so repeated taps do not keep
		// old textures alive.
		Destroy(texture);
		texture = GetTextureFromCamera(Camera.main);
		
		foreach(GameObject o in objectsToShow)
		{
			o.SetActive(false);
		}
		
		foreach(GameObject o in objectsToHide)
		{
			o.SetActive(true);
		}
		
		GetComponent<Renderer>().enabled = true;
		PostImage();
	}
	
	public static Texture2D GetTextureFromCamera(Camera cam)
	{
		// The active render texture is saved here and restored after the read, so other rendering
		// is left as it was.
		RenderTexture currentRT = RenderTexture.active;
		RenderTexture.active = cam.targetTexture;
		
		cam.Render();
		
		Texture2D image = new Texture2D(cam.pixelWidth, cam.pixelHeight);
		// ReadPixels copies from the active render target at the camera's pixel size, and Apply
		// uploads those pixels so the texture can be used.
		image.ReadPixels(new Rect(0, 0, cam.pixelWidth, cam.pixelHeight), 0, 0);
		image.Apply();
		RenderTexture.active = currentRT;
		
		return image;
		
	}
}
