/*
 * Uses the animator's default clip as the idle clip, so any sprite works.
 */
using UnityEngine;

public class GenericDestructible : DestructibleObject {
	
	void Awake() {
		idleSpriteName = GetComponent<tk2dSpriteAnimator>().DefaultClip.name;
	}
}
