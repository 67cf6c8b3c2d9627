/*
 * Plays the throw clip the first frame this object's renderer is inside the main camera's view,
 * and shows the ball when the clip fires its animation event. Each enable resets to the idle clip
 * and allows one more throw, and each disable hides the ball again.
 */
using UnityEngine;

public class BallThrow : MonoBehaviour 
{
	public GameObject ball;

	bool attacked;

	void Start()
	{
		// Plain assignment replaces any earlier handler, so every animation event on this animator
		// activates the ball.
		GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = ThrowBall;
	}

	void ThrowBall(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		ball.SetActive(true);
	}

    private void OnEnable()
	{
		tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
		attacked = false;
		anim.Play("BallThrowIdle");
	}

	void Update()
	{
		if(!attacked && gameObject.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
		{
			attacked = true;
			tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
			anim.Play("BallThrow");
		}
	}

    private void OnDisable()
    {
        ball.SetActive(false);
    }
}
