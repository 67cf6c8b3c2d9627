/*
 * Flying character that moves right at a constant speed through a CharacterController. Holding the
 * mouse button or Up arrow accelerates it upward, and releasing lets it fall. A dash, triggered by
 * Jump or a right swipe when the powerup bar is full, multiplies horizontal speed by 1.5. Dropping
 * below y = -5 crashes it, and its height is clamped at 3.1. Update does nothing while the game
 * state is None.
 */
using UnityEngine;

public class PropulsedCharacter : Character
{
    private float hSpeed = 6.0f;
    private float vSpeed = 5.0f;

    private float elevationRate = 30.0f;
    private float fallRate = 20.0f;
    private float maxSpeed = 10.0f;

    #region Monobehavior Callbacks

    void Update()
    {
        if (GameManager.currentGameState == GameState.None)
            return;

        CharacterController contr = GetComponent<CharacterController>();

        // Both dash triggers need exactly 100 powerup, the value IncreasePowerup clamps to, and no
        // dash already running.
        if (Input.GetButtonDown("Jump") && !isDashing && powerup == 100)
        {
            StartDash();
            AudioManager.instance.ReproduceSound(GameSounds.Dash);
        }
        if (currentSwipe == SwipeDirection.RIGHT && !isDashing && powerup == 100)
        {
            StartDash();
            AudioManager.instance.ReproduceSound(GameSounds.Dash);
        }

        if (contr.isGrounded)
            vSpeed = 0;

		if (Input.GetMouseButton (0) || Input.GetKey(KeyCode.UpArrow))
        {
            // The character rises at 30 units/s² and falls at 20 units/s², each capped at 10. A
            // speed can overshoot the cap by one frame's step before the else branch clamps it,
            // for example 9.9 + 0.5 = 10.4 and then 10.
            if (vSpeed < maxSpeed)
                vSpeed += elevationRate * Time.deltaTime;
            else
				vSpeed = maxSpeed;
        }
        else
        {
			if (vSpeed > -maxSpeed)
                vSpeed -= fallRate * Time.deltaTime;
            else
				vSpeed = -maxSpeed;
        }
		if(!isDead)
        {
            if (transform.position.y < -5.0f)
            {
                Crashed();
            }
            // The ceiling clamp also cancels upward speed, so the character does not keep pushing
            // against it.
            if (transform.position.y > 3.1f)
            {
                transform.position = new Vector3(transform.position.x, 3.1f, transform.position.z);
                if (vSpeed > 0)
                    vSpeed = 0;
            }
		}
        else
        {
            // Death zeroes both speeds, and nothing in this class restores hSpeed.
            vSpeed = 0;
            hSpeed = 0;
        }
			
		if (isDashing)
            contr.Move (new Vector3(hSpeed * 1.5f,vSpeed,0) * Time.deltaTime);
		else
            contr.Move (new Vector3(hSpeed,vSpeed,0) * Time.deltaTime);

        // The swipe is consumed each frame, so one gesture triggers at most one dash.
        currentSwipe = SwipeDirection.NONE;
        // Keeps the character on the z = 0 plane.
        if (transform.position.z != 0.0f)        
            gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, 0.0f) ;

        UpdateAnimations();
    }

    #endregion

    #region Service Methods

    private void UpdateAnimations()
    {
        tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();

        if (isDead)
        {
            if (!anim.IsPlaying("Crash"))
                anim.Play("Crash");
            return;
        }

        if (isDashing)
        {
            if (!anim.IsPlaying("Dash"))
                anim.Play("Dash");
            return;
        }

        if (!anim.IsPlaying("Fly"))
            anim.Play("Fly");
    }

    #endregion
}
