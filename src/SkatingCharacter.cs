/*
 * Skating runner that adds two air tricks, started by a left or up swipe while airborne. An
 * animation event from the animator ends a trick and awards powerup, gansipoints and score.
 * Landing before that event costs one HP. Trick checks run before base.Update, which consumes the
 * swipe.
 */
using UnityEngine;

public class SkatingCharacter : RunningCharacter
{
    #region Monobehavior Callbacks

    void Start()
    {
        tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
        // TrickCompleted handles every animation event of this animator, so an event in any clip
        // clears the trick flag and plays the completion sound.
        anim.AnimationEventTriggered = TrickCompleted;
    }

    protected override void Update()
    {
        if (GameManager.currentGameState == GameState.None)
            return;

        if (currentSwipe == SwipeDirection.LEFT && !isGrounded && !isDoingAirTrick)
        {
            DoAirTrick1();
        }
        if (currentSwipe == SwipeDirection.UP && !isGrounded && !isDoingAirTrick)
        {
            DoAirTrick2();
        }

        base.Update();
    }

    #endregion

    #region Private Methods

    bool isDoingAirTrick;

    void TrickCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
    {
        isDoingAirTrick = false;
        // AirTrick gives 2 powerup, 5 gansipoints and 150 score, and AirTrick2 gives 2, 2 and 50.
        // Powerup and gansipoints double while dashing at upgrade 3.
        if (clip.name == "AirTrick")
        {
            IncreasePowerup(2);
            IncreaseGansipoints(5);
            GameManager.instance.IncreaseScore(150);
        }
        if (clip.name == "AirTrick2")
        {
            IncreasePowerup(2);
            IncreaseGansipoints(2);
            GameManager.instance.IncreaseScore(50);
        }
        AudioManager.instance.ReproduceSound(GameSounds.LevelCompletionFragment);
    }

    void DoAirTrick1()
    {
        isDoingAirTrick = true;
        tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
        anim.Play("AirTrick");
    }

    void DoAirTrick2()
    {
        isDoingAirTrick = true;
        tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
        anim.Play("AirTrick2");
    }

    protected override void UpdateAnimations()
    {
        tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
        
        if (isDead)
        {
            if (!anim.IsPlaying("Crash"))
                anim.Play("Crash");
            return;
        }

        // While a trick plays, the base animations are skipped so the trick clip is not replaced,
        // and touching the ground counts as a failed landing.
        if (isDoingAirTrick)
        {
            if (isGrounded)
            {
                isDoingAirTrick = false;
                CreateCrashParticle();
                ReduceHP();
            }
        }
        else
        {
            base.UpdateAnimations();
        }
    }

    #endregion
}
