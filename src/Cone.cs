/*
 * Sets the idle clip name that DestructibleObject plays when this cone is enabled.
 */
using UnityEngine;

public class Cone : DestructibleObject {
	
	void Awake() {
		idleSpriteName = "ConeIdle";
	}
}
