/*
 * Recycles falling decoration sprites. Each sprite moves down at fallSpeed and spins. Once its y
 * passes -cameraBorderDimensions, it respawns at +cameraBorderDimensions somewhere ahead of the
 * main character, with a fresh speed, spin and a sprite picked at random from particleNames.
 */
using UnityEngine;


public class Particles : MonoBehaviour {
	
	public string[] particleNames;
	public float averageFallSpeed;
	public float averageRotationSpeed;
	
	protected float cameraBorderDimensions = 3.5f;
	protected float fallSpeed;
	protected float rotationSpeed;
	
	tk2dSprite sprite;
	
	void Start() {
		// rotationSpeed is not set here, so it stays 0 until the first respawn.
		fallSpeed = averageFallSpeed;
		sprite = GetComponent<tk2dSprite>();
	}
	
	void Update () {
		transform.position += new Vector3(0f,-fallSpeed * Time.deltaTime, 0f);
		transform.Rotate(new Vector3(0f,0f,rotationSpeed * Time.deltaTime));
		
		if (transform.position.y < -cameraBorderDimensions) {
			Respawn();
		}
	}
	
	void Respawn() {
		if (GameManager.currentGameState == GameState.LIMITED_DISTANCE) {
			// In LIMITED_DISTANCE the spawn band is 1 to 14 units ahead of the character;
			// otherwise it is 10 to 35, so a character at x 20 gives 30 to 55.
			transform.position = new Vector3(Random.Range(GameManager.mainCharacter.transform.position.x + 1f, GameManager.mainCharacter.transform.position.x + 14f),cameraBorderDimensions,transform.position.z);
		}
		else {
			transform.position = new Vector3(Random.Range(GameManager.mainCharacter.transform.position.x + 10f, GameManager.mainCharacter.transform.position.x + 35f),cameraBorderDimensions,transform.position.z);
		}
		fallSpeed = averageFallSpeed + Random.Range(-0.5f,0.5f);
		rotationSpeed = averageRotationSpeed + Random.Range(-50f,50f);
		
		// The integer Range excludes the maximum, so any index from 0 to Length-1 can be picked.
		sprite.SetSprite(particleNames[Random.Range(0,particleNames.Length)]);
		
	}
}
