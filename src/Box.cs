/*
 * Box obstacle that sets its IdleBox idle sprite name on Awake and plays the wooden box crash
 * sound.
 */
using UnityEngine;

public class Box : DestructibleObject
{
    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "IdleBox";
    }

    #endregion

    public override void CrashSound()
    {
		AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBox);
    }
}
