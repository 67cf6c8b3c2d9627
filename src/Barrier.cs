/*
 * Sets the idle clip name that DestructibleObject plays when this barrier is enabled.
 */
using UnityEngine;

public class Barrier : DestructibleObject {
	
	void Awake() {
		idleSpriteName = "BarrierIdle";
	}
}
