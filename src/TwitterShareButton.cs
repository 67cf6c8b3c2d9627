/*
 * Shares the current screenshot to Twitter on tap, gated by age. A tap shares directly when
 * AgeInput.validAge is set, shows a refusal when WindowsManager.blockSharing is set, and otherwise
 * asks for the birth year with ShareTwitter as the callback. Sharing first asks for confirmation,
 * then shows the loading indicator for 6 seconds, posts TakeScreenshot.imageTaken, and two seconds
 * later grants 100 points at most once per day through Dailies.
 */
using SPSocial;
using UnityEngine;
using System.Collections;

public class TwitterShareButton : MonoBehaviour 
{
    public GameObject loading;
    void OnMouseDown()
	{
        if (AgeInput.validAge)
	    {
            ShareTwitter();
        }
         else
		{
			if(WindowsManager.blockSharing)
			{
                GenericWindow.ShowSingleOption("Children are not allowed to use some functionality of the app but you can still play games of the app.");
			}
			else
			{
		        AgeWindow.Show("Input the year you were born.", ShareTwitter);
			}
        }
	}

    void ShareTwitter()
    {
        Invoke("AskPostTwitter", 0.1f);
    }

    void AskPostTwitter()
    {
        GenericWindow.ShowTwoOptions("Do you want to share the picture?", PostTwitter);
    }

	void PostTwitter()
	{
        Invoke("DissapearLoading", 6);
        // The loading object is optional, so each use of it checks for null.
        if (loading != null)
        {
            loading.GetComponent<LoadingShare>().Show();
        }
        SPShareUtility.TwitterShare("Miraria Eye screenshot! #Mirariaworld", TakeScreenshot.imageTaken);
        StartCoroutine("OnPostOverride");
	}
    IEnumerator OnPostOverride()
    {
        // The reward check runs after a fixed 2-second wait and does not look at any result from
        // the share call.
        yield return new WaitForSeconds(2f);
        if(Dailies.ExchangeDaily(Dailies.DailiesTypes.DailyTwitterShare))
        {
            ApplicationManager.Gansipoints += 100;
            // Saves immediately so the granted points are stored along with the spent daily.
            ApplicationManager.instance.Save();
            GenericWindow.ShowSingleOption("Here you have 100 gansipoints as reward.");
        }
        else
        {
            GenericWindow.ShowSingleOption("You can only get the reward once per day.");
        }
    }

    void DissapearLoading()
    {
        if (loading != null)
        {
            loading.GetComponent<LoadingShare>().Hide();
        }
    }
}
