/*
 * A destructible that falls under its own gravity once its renderer is visible to the main camera,
 * stopping at downLimit from its start position. Its tag marks it as intact: OnEnable sets it to
 * Destructible, CrashSound clears it, and Update moves the object only while the tag is set.
 */
using UnityEngine;

public class HieloCae : DestructibleObject {
	
	Vector3 startingPoint;
	float downSpeed;
	public float downLimit;
	
	float gravity = 20f;
	
	void Awake() {
		idleSpriteName = "HieloCae";
	}
	
	protected override void OnEnable() {
		base.OnEnable();
		downSpeed = 0f;
		startingPoint = transform.localPosition;
		gameObject.tag = "Destructible";
	}
	
	void OnDisable() {
		transform.localPosition = startingPoint;
	}
	
	void Update () {
		if (gameObject.tag == "Destructible")
		if (GetComponent<Renderer>().IsVisibleFrom(Camera.main)) {
			// A fall needs a negative downLimit. For example, with a start y of 2 and a downLimit
			// of -3, it accelerates down until y is at or below -1 and then snaps to exactly -1. A
			// positive downLimit snaps it up on the first visible frame.
			if (transform.localPosition.y <= startingPoint.y + downLimit) {
				transform.localPosition = startingPoint + new Vector3(0f,downLimit,0f);
			}
			else {
				downSpeed -= gravity * Time.deltaTime;
				transform.position += new Vector3(0f,downSpeed * Time.deltaTime,0f);
			}
		}
	}
	
	public override void CrashSound() {
		gameObject.tag = "Untagged";
		AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBarrel);
	}
	
	void OnDrawGizmosSelected() {
        Gizmos.color = Color.white;
		// Draws the resting point of the fall as a small white sphere when the object is selected.
		Gizmos.DrawSphere(transform.localPosition + new Vector3(0f,downLimit,0), 0.25f);
    }
}
