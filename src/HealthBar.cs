/*
 * Registers itself with GameManager on Start and plays one of six health clips. SetHP accepts 0 to
 * 5; any other value is ignored and the current clip keeps playing.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	
	tk2dSpriteAnimator anim;
	
	void Start () {
		GameManager.healthBar = this;
		anim = GetComponent<tk2dSpriteAnimator>();
	}
	
	public void SetHP(int hp) {
		switch(hp) {
		case 5:
			anim.Play("Health5");
			break;
		case 4:
			anim.Play("Health4");
			break;
		case 3:
			anim.Play("Health3");
			break;
		case 2:
			anim.Play("Health2");
			break;
		case 1:
			anim.Play("Health1");
			break;
		case 0:
			anim.Play("Health0");
			break;
		}
	}
}
