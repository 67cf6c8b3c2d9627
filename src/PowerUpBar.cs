/*
 * Shows power-up charge by moving a liquid sprite vertically between a start height and its rest
 * height, and switches between the full and not-full animations. startPoint is entered in the
 * inspector as an offset and converted to an absolute y in Awake.
 */
using UnityEngine;

public class PowerUpBar : MonoBehaviour {
	
	public GameObject liquid;
	public float startPoint;
	float endPoint;
	
	float percentage;
	
	void Awake () {
		GameManager.powerUpBar = this;
		startPoint = liquid.transform.position.y + startPoint;
		endPoint = liquid.transform.position.y;
		SetPercetage(0);
	}
	
	public void SetPercetage(float percentage) {
		// For example, with the liquid at y 2 and an offset of -1, 0 puts it at 1, 0.5 at 1.5 and
		// 1 back at 2.
		float y = Mathf.Lerp(startPoint,endPoint,percentage);
		liquid.transform.position = new Vector3(liquid.transform.position.x,y,liquid.transform.position.z);
		if (percentage == 1) {
			// The IsPlaying checks keep each clip from restarting on every call.
			if(!GetComponent<tk2dSpriteAnimator>().IsPlaying("PowerupFull")) {
				GetComponent<tk2dSpriteAnimator>().Play("PowerupFull");
			}
		}
		else {
			if(!GetComponent<tk2dSpriteAnimator>().IsPlaying("PowerupNotFull")) {
				GetComponent<tk2dSpriteAnimator>().Play("PowerupNotFull");
			}
		}
	}
}
