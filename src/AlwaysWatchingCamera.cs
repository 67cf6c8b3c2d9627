/*
 * Each frame, turns this object to face the assigned camera, or the object named Camera Background
 * when no camera is assigned.
 */
using UnityEngine;

public class AlwaysWatchingCamera : MonoBehaviour {
	public Camera cameraToFollow;

	// Update is called once per frame
	void Update () {
		if(cameraToFollow == null)
		gameObject.transform.LookAt (GameObject.Find ("Camera Background").transform.position);
		else
			gameObject.transform.LookAt (cameraToFollow.transform.position);
	}
}
