/*
 * A destructible hand that is tagged InstaDeathZone on each enable. Every animation event on its
 * animator plays the smoke animation, and CrashSound clears the tag before playing the crash
 * sound.
 */
using UnityEngine;

public class PunchingHand : DestructibleObject 
{
	public GameObject smoke;

    private void Awake()
    {
        idleSpriteName = "HandPunch";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        gameObject.tag = "InstaDeathZone";
    }

    void Start () 
	{
		GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = HandCrashed;
	}

	private void HandCrashed(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		smoke.GetComponent<tk2dSpriteAnimator>().Play();
	}

	public override void CrashSound ()
	{
        gameObject.tag = "Untagged";

        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBarrel);
	}
}
