using UnityEngine;

/// <summary>
/// Spring pad tagged SpringZone: a falling character bounces up with jumpHeight.
/// </summary>
public class SpringJump : MonoBehaviour
{
    public float jumpHeight;

    public void CollidedWithCharacter()
    {
        GetComponent<tk2dSpriteAnimator>().Play();
    }
}
