/*
 * Posts the last captured screenshot on the social network, or the text alone when no image
 * exists. A tap first passes an age check: a valid age continues at once, blocked sharing shows a
 * notice, and otherwise AgeWindow asks for a birth year. After the player confirms, the post is
 * sent with a loading indicator shown. OnPost handles the result and stops OnPostOverride, which
 * after two seconds hides the loader and grants the daily reward.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System.Collections.Generic;
using Prime31;

public class FacebookShareButton : MonoBehaviour {
  
	public GameObject loading;

	void OnMouseDown(){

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
		// Invoke finds the method by name, so renaming AskPostFacebook means changing this string
		// too.
		Invoke("AskPostFacebook",.1f);
	}

	private void AskPostFacebook(){
		GenericWindow.ShowTwoOptions("Do you want to share the picture?", PostFacebook, null);
	}

	private void PostFacebook()
	{
		if(loading != null){
			loading.GetComponent<LoadingShare>().Show();
		}

		SPFacebook.OnPostingCompleteAction += OnPost;
		
		if(TakeScreenshot.imageTaken == null) {
			FacebookManager.Share("Miraria Eye screenshot! #Mirariaworld");
		} else {
			FacebookManager.Share("Miraria Eye screenshot! #Mirariaworld", TakeScreenshot.imageTaken);
		}

		// Started by name so that OnPost can cancel it with StopCoroutine using the same string.
		StartCoroutine("OnPostOverride");
	}

	private void OnPost(FB_PostResult res)
	{

		StopCoroutine("OnPostOverride");
		SPFacebook.OnPostingCompleteAction -= OnPost;

		if(res.IsSucceeded) {
			DissapearLoading();
			GenericWindow.ShowSingleOption("Posting complete", null);
		} else {
			DissapearLoading();

			GenericWindow.ShowSingleOption("Oops, post failed, something was wrong", null);
		}
	}

	private IEnumerator OnPostOverride()
	{
		yield return new WaitForSeconds(2f);

		SPFacebook.OnPostingCompleteAction -= OnPost;
		DissapearLoading();

		// The 100 points are added and saved only when ExchangeDaily returns true.
		if(Dailies.ExchangeDaily(Dailies.DailiesTypes.DailyFacebookShare))
		{
			ApplicationManager.Gansipoints += 100;
			ApplicationManager.instance.Save();
			GenericWindow.ShowSingleOption("Here you have 100 gansipoints as reward.",null);
		}
		else
		{
			GenericWindow.ShowSingleOption("You can only get the reward once per day.", null);
		}

	}

	private void DissapearLoading(){
		if(loading != null){
			loading.GetComponent<LoadingShare>().Hide();
		}
	}


}
