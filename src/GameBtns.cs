/*
 * Handles clicks on in-game buttons and chooses the action by the GameObject's name. Pause and
 * unpause toggle the pause popup and Time.timeScale. Restart, restart-with-store and main-menu
 * reset the time scale to 1 before loading a scene, so the next scene does not start frozen.
 * StartGameBtn closes the power-up store and starts play. The three store buttons deduct 100, 200
 * or 300 gansipoints, record the upgrade level in both ApplicationManager and GameManager, save,
 * refresh the points display and have the UpgradesWindow on objects[0] redraw its buttons.
 */
using UnityEngine;

public class GameBtns : MonoBehaviour {
	
	public GameObject[] objects;
	
	void OnMouseDown() {

		if(this.name == "PauseBtn") {
			GameManager.instance.PopupPause.SetActive(true);
			// A time scale of 0 halts deltaTime-based movement and Invoke timers while the popup
			// is shown.
			Time.timeScale = 0;
			GameManager.instance.Save();
			GameManager.instance.Pause.SetActive(false);
		}
		else if(this.name == "UnpauseBtn") {
			GameManager.instance.PopupPause.SetActive(false);
			Time.timeScale = 1;
			GameManager.instance.Pause.SetActive(true);
		}
		else if(this.name == "RestartBtn") {
			Time.timeScale = 1;
			GameManager.instance.SetAmbientMusic();
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(this.name == "RestartWithStoreBtn") {
			// The flag is static, so it survives the scene reload that follows.
			GameManager.startWithStore = true;
			Time.timeScale = 1;
			GameManager.instance.SetAmbientMusic();
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(this.name == "MainMenuBtn") {
			Time.timeScale = 1;
			Application.LoadLevel("MainMenu");
		}
		else if(this.name == "StartGameBtn") {
			GameManager.instance.Pause.SetActive(true);
			GameManager.instance.PopupPowerupStore.SetActive(false);
			GameManager.instance.StartGame();
		}
		else if(this.name == "StoreButton1") {
			ApplicationManager.Gansipoints -= 100;
			ApplicationManager.CurrentUpgradeLevel = 1;
			ApplicationManager.instance.Save();
			GameManager.scoreGansipointsBar.SetGansipoints(ApplicationManager.Gansipoints);
			GameManager.upgradeLevel = 1;
			// objects[0] must hold the UpgradesWindow; if the array is empty, this line throws.
			UpgradesWindow upgradesWindow = objects[0].GetComponent<UpgradesWindow>();
			upgradesWindow.UpdateButtons();
		}
		else if(this.name == "StoreButton2") {
			ApplicationManager.Gansipoints -= 200;
			ApplicationManager.CurrentUpgradeLevel = 2;
			ApplicationManager.instance.Save();
			GameManager.scoreGansipointsBar.SetGansipoints(ApplicationManager.Gansipoints);
			GameManager.upgradeLevel = 2;
			UpgradesWindow upgradesWindow = objects[0].GetComponent<UpgradesWindow>();
			upgradesWindow.UpdateButtons();
		}
		else if(this.name == "StoreButton3") {
			ApplicationManager.Gansipoints -= 300;
			ApplicationManager.CurrentUpgradeLevel = 3;
			ApplicationManager.instance.Save();
			GameManager.scoreGansipointsBar.SetGansipoints(ApplicationManager.Gansipoints);
			GameManager.upgradeLevel = 3;
			UpgradesWindow upgradesWindow = objects[0].GetComponent<UpgradesWindow>();
			upgradesWindow.UpdateButtons();
		}
	}
}
