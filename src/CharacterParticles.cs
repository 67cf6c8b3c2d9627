/*
 * Keeps an animated effect on the main character's x position while its default clip plays,
 * leaving its y and z where the effect was placed.
 */
using UnityEngine;

public class CharacterParticles : MonoBehaviour
{
    private tk2dSpriteAnimator anim;
    private tk2dSpriteAnimationClip clip;

    #region Monobehavior Callbacks

    void Start()
    {
        anim = GetComponent<tk2dSpriteAnimator>();
        clip = anim.DefaultClip;
    }

    void Update()
    {
        if (anim.IsPlaying(clip))
        {
            transform.position = new Vector3(GameManager.mainCharacter.transform.position.x, transform.position.y, transform.position.z);
        }
    }

    #endregion
}
