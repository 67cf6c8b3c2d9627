/*
 * Runs one action when this object is clicked, chosen by the GameObject's name. Actions include
 * showing or hiding the two assigned objects, loading a scene, changing audio, deducting points
 * before opening a web page, or forwarding the click to an Announcement component on obj1. Each
 * button sets obj1 and obj2 in its own inspector, so their roles differ per button. TurnOffObj1
 * and TurnOffObj2 are scheduled by name through Invoke.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {

	public GameObject obj1;
	public GameObject obj2;

	public Texture2D image;
	
	/// <summary>
	/// Unity calls this when the mouse is released over the same collider it was pressed on. A name
	/// that matches no branch does nothing.
	/// </summary>
	void OnMouseUpAsButton () {

		// If obj1 is hidden, show it and hide obj2. If it is shown, only hide it, so obj2 stays
		// hidden.
		if (name == "Settings_btn") {
						if (obj1.activeInHierarchy) {
								obj1.SetActive (false);
						} else {
								obj1.SetActive (true);		
								obj2.SetActive (false);
						}
		} else if (name == "About_btn") {
				obj1.SetActive (true);		
				obj2.SetActive (false);
		} else if (name == "Home_btn") {
						// This is the only branch that checks for null, so this button may leave
						// either field empty.
						if (obj1 != null) {
								obj1.SetActive (false);
						}
						if (obj2 != null) {
								obj2.SetActive (true);
						}
		} else if (name == "ExitAR_btn") {
				// The static flag is set before the scene loads so the next scene can read it.
				MainMenuManager.fromMirariaEye = true;
				Application.LoadLevel ("MainMenu");

		} else if (name == "WorldSelector_btn") {
						AudioManager.instance.ReproduceSound (GameSounds.RememberMe);
						obj1.SetActive (false);
						obj2.SetActive (true);
		} else if (name == "TatooScreen_btn") {
						AudioManager.instance.ChangeMusic (MusicTracks.Halloween);
						Application.LoadLevel ("MirariaEye");
		} else if (name == "Info_btn") {
						obj1.SetActive (false);
						obj2.SetActive (true);
		} else if (name == "Detect_btn") {
						AudioManager.instance.ChangeMusic (MusicTracks.ARMusic);
						obj1.SetActive (false);
						obj2.SetActive (true);
		} else if (name == "EraseData_btn") {
						// The first click shows obj1 and schedules it to hide after 5 seconds. A
						// second click before then deletes the save, cancels that hide, shows
						// obj2, and hides it 1.5 seconds later.
						if (!obj1.activeInHierarchy) {
								obj1.SetActive (true);
								obj2.SetActive (false);
								Invoke ("TurnOffObj1", 5);
						} else {
								ApplicationManager.instance.DeleteSave ();
								CancelInvoke ("TurnOffObj1");
								obj1.SetActive (false);
								obj2.SetActive (true);
								Invoke ("TurnOffObj2", 1.5f);
						}

		} else if (name == "unlock_btn") {
						Models3D.unlockTrueAngle = true;
	
		} else if (name == "WallpapersStore_btn") {
				
				if (obj1.activeInHierarchy) {
						obj1.SetActive (false);
				} else {
						obj1.SetActive (true);		

				}
				
		} else if (name == "BuyWallpaper1") {
				
				
				// The new total is saved before the browser page opens.
				ApplicationManager.Gansipoints -= 500;
				ApplicationManager.instance.Save();
				// Turning obj1 off and back on runs OnDisable and then OnEnable on its components.
				obj1.SetActive (false);
				obj1.SetActive (true);
				Application.OpenURL ("http://wallpapers.example/wpaper/450wallpaper1028x768.jpg?id=388");
				
		} else if (name == "BuyWallpaper2") {
				
				ApplicationManager.Gansipoints -= 250;
				ApplicationManager.instance.Save();
				obj1.SetActive (false);
				obj1.SetActive (true);
				Application.OpenURL ("http://wallpapers.example/wpaper/985barritas1028x768.jpg?id=105");
				
		} else if (name == "BuyWallpaper3") {
				
				ApplicationManager.Gansipoints -= 250;
				ApplicationManager.instance.Save();
				obj1.SetActive (false);
				obj1.SetActive (true);
				Application.OpenURL ("http://wallpapers.example/wpaper/056pinguinos1028x768.jpg?id=852");
				
		} else if (name == "BuyWallpaper4") {
				
				ApplicationManager.Gansipoints -= 250;
				ApplicationManager.instance.Save();
				obj1.SetActive (false);
				obj1.SetActive (true);
				Application.OpenURL ("http://wallpapers.example/wpaper/513chocorroles1028x768.jpg?id=927");
				
		} else if (name == "Announcement_btn") {
				// Each announcement branch requires an Announcement component on obj1.
				obj1.GetComponent<Announcement>().ShowAnnouncement();
		} else if (name == "AnnouncementClose") {
				obj1.GetComponent<Announcement>().CloseAnnouncement();
		} else if (name == "AnnouncementImage") {

            obj1.GetComponent<Announcement>().Clicked();
        }
		else if (name == "BasesText")
		{
		    Application.OpenURL("https://promo.example/official-rules");
		}
	}

	/// <summary>
	/// This is called only through Invoke by its string name, so renaming it stops the scheduled
	/// calls without a compile error.
	/// </summary>
	void TurnOffObj1(){
		obj1.SetActive (false);
	}

	void TurnOffObj2(){
		obj2.SetActive (false);
	}

}
