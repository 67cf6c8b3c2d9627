/*
 * Plays the attack clip the first frame this object's renderer is inside the main camera's view,
 * and shows the spear when the clip fires its animation event. Each enable resets to the idle clip
 * and allows one more attack, and each disable hides the spear again.
 */
using UnityEngine;

public class EnemyTiki : MonoBehaviour 
{
	public GameObject spear;

	bool attacked;
	
	void Start()
	{
		// Plain assignment replaces any earlier handler, so every animation event on this animator
		// activates the spear.
		GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = ThrowSpear;
	}

	void ThrowSpear(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		spear.SetActive(true);
	}

    private void OnEnable()
	{
		tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
		anim.Play("IdleTiki");
		attacked = false;
	}

	void Update()
	{
		if(!attacked && gameObject.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
		{
			attacked = true;
			tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
			anim.Play("AttackTiki");
		}
	}

    private void OnDisable()
    {
        spear.SetActive(false);
    }
}
