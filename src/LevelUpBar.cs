/*
 * Fills a horizontal liquid bar by scaling it along x and awards up to three stars at fixed
 * thresholds; the bar registers itself with GameManager in Awake. The first time a threshold is
 * reached, it sets GameManager.starsObtained and raises currentDifficulty. Lower stars are
 * switched on as well, so a jump past a threshold still shows them.
 */
using UnityEngine;

public class LevelUpBar : MonoBehaviour {
	
	public GameObject liquid;
	public GameObject star1, star2, star3;
	
	float percentage;
	
	void Awake() {
		GameManager.levelUpBar = this;
		liquid.transform.localScale = new Vector3(0,1,1);
		SetPercetage(0);
	}
	
	public void SetPercetage(float percentage) {
		// Lerp clamps to 0..1, so 1.2 scales the bar to 1, but only exactly 1 earns the third
		// star; 1.2 falls into the two-star branch.
		float x = Mathf.Lerp(0,1,percentage);
		liquid.transform.localScale = new Vector3(x,1,1);
		
		
		if (percentage == 1 ) {
			if(!star3.activeInHierarchy){
				GameManager.starsObtained = 3;
				GameManager.currentDifficulty = Difficulty.IMPOSSIBLE;
				star3.SetActive(true);
			}
			if (!star2.activeInHierarchy){
				star2.SetActive(true);}
			if (!star1.activeInHierarchy) {
				star1.SetActive(true);}
			
		} else if (percentage >= 0.67) {
			if(!star2.activeInHierarchy){
				GameManager.starsObtained = 2;
				GameManager.currentDifficulty = Difficulty.HARD;
				star2.SetActive(true);}
			if (!star1.activeInHierarchy) {
				star1.SetActive(true);}
		
		} else if (percentage >= 0.34)  {
			if(!star1.activeInHierarchy){
				GameManager.starsObtained = 1;
				GameManager.currentDifficulty = Difficulty.MEDIUM;
				star1.SetActive(true);
			}
		} else {
			// Below 0.34 the count resets to 0 on every call, although stars already lit stay on.
			GameManager.starsObtained = 0;
		}
	}
}
