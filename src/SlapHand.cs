/*
 * Hand obstacle that is set to -70 degrees each time it is enabled. Once it is visible and the
 * character is less than 3 units short of it in x, or past it, the hand eases toward +70 degrees.
 */
using UnityEngine;

public class SlapHand : DestructibleObject
{
    private float currentRotation = -70.0f;
    private float targetRotation = 70.0f;

    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "SlapHandIdle";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        currentRotation = -targetRotation;
        transform.localRotation = Quaternion.Euler(0, 0, currentRotation);
    }

	void Update ()
    {

        if (GetComponent<Renderer>().IsVisibleFrom(Camera.main) )
        {
            if (transform.position.x - GameManager.mainCharacter.transform.position.x < 3.0f)
            {
                // Each frame covers 8 × deltaTime of the remaining gap. At 60 fps the first step
                // from -70 covers 140 × 0.133 ≈ 18.7 degrees.
                currentRotation = currentRotation + (targetRotation - currentRotation) * 8.0f * Time.deltaTime;
                transform.localRotation = Quaternion.Euler(0, 0, currentRotation);
            }
        }
	}

    #endregion
}
