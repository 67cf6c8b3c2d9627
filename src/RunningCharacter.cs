/*
 * Side-scrolling runner driven by a CharacterController, with airSpeed as its vertical velocity.
 * It runs right at runSpeed plus any boost and jumps on the mouse button or Up arrow when
 * grounded. Holding the jump input lengthens the rise and releasing it adds gravity. A spring
 * landing replaces the fall with the pad's jumpHeight. Down arrow or a down swipe forces full fall
 * speed and drops through the last one-sided platform touched.
 */
using UnityEngine;

public class RunningCharacter : Character
{
    protected float groundSpeed = 5.0f;
    public float runSpeed = 8.0f;
    public float jumpSpeed = 13.0f;
    /// <summary>
    /// Vertical velocity in units per second, where positive is up; airborne frames clamp it at
    /// maxFallSpeed.
    /// </summary>
    protected float airSpeed = 0;
    protected bool isGrounded;
    protected float gravity = 30.0f;
    protected float maxFallSpeed = -20.0f;
    /// <summary>
    /// A spring launch stored by OnTriggerEnter and applied on the next airborne frame while
    /// falling; zero means none is pending.
    /// </summary>
    protected float springJumpForce = 0.0f;
    public tk2dSpriteAnimator JumpSmoke;
    public tk2dSpriteAnimator LandSmoke;
    public GameObject footPosition;
    /// <summary>
    /// The last one-sided platform the controller hit; it is set on contact and not cleared in this
    /// class.
    /// </summary>
    protected GameObject standingPlatform = null;

    #region Monobehavior Callbacks

    protected virtual void Update()
    {
        if (GameManager.currentGameState == GameState.None)
            return;

        CharacterController contr = GetComponent<CharacterController>();

        // The previous frame's value is compared before it is overwritten, to catch the landing
        // frame.
        if (!isGrounded && contr.isGrounded)
            CreateLandParticle();

        isGrounded = contr.isGrounded;

        if (Input.GetKeyDown(KeyCode.Space) && !isDashing && powerup == 100)
        {
            StartDash();
            AudioManager.instance.ReproduceSound(GameSounds.Dash);
        }
        if (currentSwipe == SwipeDirection.RIGHT && !isDashing && powerup == 100)
        {
            StartDash();
            AudioManager.instance.ReproduceSound(GameSounds.Dash);
        }

        if (isGrounded)
        {
            // A small downward speed while grounded keeps the controller moving into the ground,
            // which is what its isGrounded reports on.
            airSpeed = -3.0f;
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.UpArrow)) 
            {
                CreateJumpParticle();
                AudioManager.instance.ReproduceSound(GameSounds.Jump);
                airSpeed = jumpSpeed;
            }
        }
        else
        {
            if (airSpeed > 0)
            {
                // Releasing during the rise adds 1.5 × gravity on top of normal gravity, so the
                // rise slows at 75 units/s² instead of 30.
                if (!Input.GetMouseButton(0) && !Input.GetKey(KeyCode.UpArrow))
                    airSpeed -= gravity * 1.5f * Time.deltaTime;
                // A spring touched while still rising is discarded.
                springJumpForce = 0.0f;
            }
            else if (springJumpForce != 0.0f)
            {
                airSpeed = springJumpForce;
                springJumpForce = 0.0f;
            }
            // For example, a jump at 13 with the input held peaks after about 13 / 30 ≈ 0.43 s,
            // and released at once after about 13 / 75 ≈ 0.17 s.
            airSpeed -= gravity * Time.deltaTime;
            if (airSpeed < maxFallSpeed)
                airSpeed = maxFallSpeed;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) || currentSwipe == SwipeDirection.DOWN)
        {
            // Switches straight to maximum fall speed.
            if (airSpeed > maxFallSpeed)
                airSpeed = maxFallSpeed;
            if (standingPlatform != null)
                standingPlatform.GetComponent<OneSidedPlatform>().DisableCollisions();
        }
        if (!isDead)
        {
            // Ground speed is rebuilt each frame, for example 8 + boost 2 = 10, times 1.25 while
            // dashing = 12.5.
            groundSpeed = runSpeed;
            groundSpeed += boostSpeed;
            if (isDashing)
                groundSpeed = groundSpeed * 1.25f;
            if (transform.position.y < -5.0f)
            {
                Crashed();
            }
        }
        else
        {
            airSpeed = 0;
            groundSpeed = 0;
        }

        currentSwipe = SwipeDirection.NONE;
        contr.Move(new Vector3(groundSpeed, airSpeed, 0) * Time.deltaTime);
        if (transform.position.z != 0.0f)
            gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, 0.0f);

        UpdateAnimations();
    }

    protected override void OnTriggerEnter(Collider other)
    {
        base.OnTriggerEnter(other);
        // Only an airborne, falling character bounces; the pad reacts, and its jumpHeight is
        // queued for Update.
        if (other.gameObject.tag == "SpringZone" && !isGrounded && airSpeed < 0)
        {
            SpringJump pad = other.gameObject.GetComponent<SpringJump>();
            pad.CollidedWithCharacter();
            springJumpForce = pad.jumpHeight;
        }
    }

    #endregion

    #region Service Methods

    /// <summary>
    /// Animation priority is Crash when dead, then Dash or Run on the ground, Jump while rising and
    /// Fall otherwise, so the Dash clip shows only on the ground.
    /// </summary>
    protected virtual void UpdateAnimations()
    {
        tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();

        if (isDead)
        {
            if (!anim.IsPlaying("Crash"))
                anim.Play("Crash");
            return;
        }

        if (isGrounded)
        {
            if (isDashing)
            {
                if (!anim.IsPlaying("Dash"))
                    anim.Play("Dash");
                return;
            }

            if (!anim.IsPlaying("Run"))
                anim.Play("Run");
        }
        else if (airSpeed > 0)
        {
            if (!anim.IsPlaying("Jump"))
                anim.Play("Jump");
        }
        else
        {
            if (!anim.IsPlaying("Fall"))
                anim.Play("Fall");
        }
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "OneSidedPlatform")
        {
            standingPlatform = hit.gameObject;
        }
    }

    private void CreateJumpParticle()
    {
        JumpSmoke.transform.position = footPosition.transform.position;
        JumpSmoke.Play();
    }

    private void CreateLandParticle()
    {
        LandSmoke.transform.position = footPosition.transform.position;
        LandSmoke.Play();
    }

    #endregion
}
