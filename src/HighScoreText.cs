/*
 * Shows the saved high score for the current scene each time the object is enabled, picking the
 * ApplicationManager field by scene name among four levels. In any other scene the text keeps its
 * old value but is still committed.
 */
using UnityEngine;

public class HighScoreText : MonoBehaviour {
	
	tk2dTextMesh txt;
	
	void Awake () {
		txt = GetComponent<tk2dTextMesh>();
	}
	
	void OnEnable () {
		if (Application.loadedLevelName == "Barritas") {
			txt.text = "HIGH SCORE: " + ApplicationManager.HighscoreBarritas;
		}
		else if (Application.loadedLevelName == "Pinguinos") {
			txt.text = "HIGH SCORE: " + ApplicationManager.HighscorePinguinos;
		}
		else if (Application.loadedLevelName == "Chocorrol") {
			txt.text = "HIGH SCORE: " + ApplicationManager.HighscoreChocorrol;
		}
		else if (Application.loadedLevelName == "Skate") {
			txt.text = "HIGH SCORE: " + ApplicationManager.HighscoreSkate;
		}
		// The tk2dTextMesh rebuilds its mesh only on Commit.
		txt.Commit();
	}
}
