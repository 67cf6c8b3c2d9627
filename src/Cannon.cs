/*
 * Plays the attack clip the first frame this object's renderer is inside the main camera's view,
 * and shows the snowball when the clip fires its animation event. Each enable resets to the idle
 * clip and allows one more attack, and each disable hides the snowball again.
 */
using UnityEngine;

public class Cannon : MonoBehaviour 
{
	public GameObject snowball;

	bool attacked;
	
	void Start()
	{
		// Plain assignment replaces any earlier handler, so every animation event on this animator
		// activates the snowball.
		GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = ThrowSnowball;
	}

	void ThrowSnowball(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		snowball.SetActive(true);
	}

    private void OnEnable()
	{
		tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
		attacked = false;
		anim.Play("CannonIdle");
	}

	void Update()
	{
		if(!attacked && gameObject.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
		{
			attacked = true;
			tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
			anim.Play("CannonAttack");
		}
	}

    private void OnDisable()
    {
        snowball.SetActive(false);
    }
}
