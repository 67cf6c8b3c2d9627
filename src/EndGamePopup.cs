/*
 * Reveals the earned stars one at a time, half a second apart, chained through Invoke. Each step
 * turns on a star and, if GameManager.starsObtained allows, schedules the next one; otherwise it
 * schedules the lose panel. Only three stars reach the win panel, and both endings save first.
 */
using UnityEngine;

public class EndGamePopup : MonoBehaviour {
	
	public GameObject star1, star2, star3;
	public GameObject win, lose;
	
	void OnEnable() {
		if (GameManager.starsObtained > 0) {
			Invoke("TurnOnStar1",.5f);
		} else {
			ShowLose();	
		}
	}
	
	void TurnOnStar1() {
		star1.SetActive(true);
		if (GameManager.starsObtained > 1) {
			Invoke("TurnOnStar2",.5f);
		} else {
			Invoke("ShowLose",.5f);	
		}
	}
	
	void TurnOnStar2() {
		star2.SetActive(true);
		if (GameManager.starsObtained > 2) {
			Invoke("TurnOnStar3",.5f);
		} else {
			Invoke("ShowLose",.5f);	
		}
	}
	
	void TurnOnStar3() {
		star3.SetActive(true);
		ShowWin();
	}
	
	void ShowWin() {
		GameManager.instance.Save();
		win.SetActive(true);	
	}
	
	void ShowLose() {
		GameManager.instance.Save();
		lose.SetActive(true);
	}
}
