/*
 * Swinging ball tagged InstaDeathZone. While visible, it swings like a pendulum around a tracked
 * angle of 45 degrees. The -45 offset centres the drawn swing on zero rotation.
 */
using UnityEngine;

public class WreckingBall : DestructibleObject
{
    private float rotationSpeed;
    private float currentRotation = 90.0f;
    private float offset = -45.0f;
    private float acceleration = 120.0f;

    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "WreckingBallIdle";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        transform.localRotation = Quaternion.Euler(0, 0, currentRotation + offset);
        gameObject.tag = "InstaDeathZone";
    }

    void Update()
    {
        if (GetComponent<Renderer>().IsVisibleFrom(Camera.main))
        {
            // Acceleration of 120 deg/s² always pushes toward 45, so the speed reverses past the
            // centre. Starting at 90 with no speed, the ball swings between about 90 and 0, drawn
            // as 45 to -45.
            if (currentRotation > 45.0f)
                rotationSpeed -= acceleration * Time.deltaTime;
            else
                rotationSpeed += acceleration * Time.deltaTime;
            currentRotation += rotationSpeed * Time.deltaTime;
            transform.localRotation = Quaternion.Euler(0, 0, currentRotation + offset);
        }
    }

    #endregion
}
