/*
 * A debris piece launched by DestructibleObject.SpawnParticles. Spawn activates it with a random
 * forward and upward velocity. Update applies gravity and spin, and below world y -4 it
 * deactivates, at which point OnDisable returns it to its local start position.
 */
using UnityEngine;

public class DestructibleObjectParticle : MonoBehaviour {
	
	Vector3 startingPoint;
	Vector3 direction;
	float rotationSpeed;
	
	void Start() {
		startingPoint = transform.localPosition;
	}
	
	void Update () {
		direction += new Vector3(0f,-10f * Time.deltaTime,0f);
		transform.position += direction * Time.deltaTime;
		transform.Rotate(new Vector3(0f,0f,1f),rotationSpeed * Time.deltaTime);
		if (transform.position.y < -4f) {
			gameObject.SetActive(false);
		}
	}
	
	public void Spawn() {
		gameObject.SetActive(true);
		rotationSpeed = Random.Range(40f,80f);
		// The integer Range returns 1 or 2, so the spin becomes -40..-80 or -80..-160 degrees per
		// second.
		rotationSpeed *= -1 * Random.Range(1,3);
		float y = Random.Range(3f,5f);
		float x = Random.Range(4f,8f);
		// Dashing widens the horizontal launch by half, so an x of 6 becomes 9.
		if (GameManager.mainCharacter.isDashing)
				x *= 1.5f;
		direction = new Vector3(x,y,0);
	}
	
	void OnDisable() {
		transform.localPosition = startingPoint;
	}
}
