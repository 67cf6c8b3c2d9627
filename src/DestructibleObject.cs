/*
 * Base behaviour for objects the character smashes. On enable it plays the idle clip named by a
 * subclass and turns the collider on. On a collision it plays the explosion clip, turns the
 * collider off, plays a crash sound and launches its child particles. Subclasses set
 * idleSpriteName in Awake, which Unity runs before OnEnable.
 */
using UnityEngine;

public class DestructibleObject : MonoBehaviour {

	protected string idleSpriteName;
	protected virtual void OnEnable () {
		tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
		anim.Play(idleSpriteName);
		// Only one collider is toggled: a MeshCollider takes precedence over a BoxCollider.
		if (GetComponent<MeshCollider>() != null)
			GetComponent<MeshCollider>().enabled = true;
		else if (GetComponent<BoxCollider>() != null)
			GetComponent<BoxCollider>().enabled = true;
	}
	
	public void CollidedWithCharacter() {
		tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
		anim.Play("Explosion");
		if (GetComponent<MeshCollider>() != null)
			GetComponent<MeshCollider>().enabled = false;
		else if (GetComponent<BoxCollider>() != null)
			GetComponent<BoxCollider>().enabled = false;
		CrashSound();
		SpawnParticles();
	}
	public virtual void CrashSound() {
		AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBox);
	}
	public void SpawnParticles() {
		// Passing true also finds inactive children, which is needed because the particles
		// deactivate themselves after falling.
		DestructibleObjectParticle[] particles = GetComponentsInChildren<DestructibleObjectParticle>(true);
		foreach (DestructibleObjectParticle particle in particles) {
			particle.Spawn();
		}
	}
}
