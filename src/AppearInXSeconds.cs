/*
 * Activates every listed object once, time seconds after Start, through a delayed Invoke of
 * Appear.
 */
using UnityEngine;

public class AppearInXSeconds : MonoBehaviour {
	public float time;
	public GameObject[] gameObjects;

	// Use this for initialization
	void Start () {
		Invoke ("Appear", time);
	}

	void Appear()
	{
		foreach(GameObject g in gameObjects)
		{
			g.SetActive(true);
		}
	}
}
