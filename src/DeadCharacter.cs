/*
 * Tumbling death sprite. Start picks a random launch velocity and spin, and Update applies a
 * downward pull of 10 units/s², moves and rotates the sprite, and deactivates it once it falls
 * below y = -4.
 */
using UnityEngine;

public class DeadCharacter : MonoBehaviour
{
	private Vector3 direction;
	private float rotationSpeed;

	#region Monobehavior Callbacks

	void Start ()
	{
		gameObject.SetActive(true);

		rotationSpeed = Random.Range(40.0f, 80.0f);
		// The negated value gives a spin of -40 to -80 degrees per second around z.
		rotationSpeed *= -1;
		float y = Random.Range(4.0f, 6.0f);
		float x = Random.Range(6.0f, 10.0f);

		direction = new Vector3(x, y, 0.0f);
	}
	
	void Update ()
	{
		direction = direction + new Vector3(0, -1.0f * 10.0f * Time.deltaTime, 0.0f);
		transform.Translate(direction * Time.deltaTime);
		transform.Rotate(new Vector3(0, 0, 1), rotationSpeed * Time.deltaTime);
		if (transform.position.y < -4.0f)
			gameObject.SetActive(false);
	}

	#endregion
}
