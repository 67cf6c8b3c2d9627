/*
 * Plank obstacle that sets its IdleWoodenPlank idle sprite name and plays the wooden table crash
 * sound.
 */
using UnityEngine;

public class WoodenPlanks : DestructibleObject
{
    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "IdleWoodenPlank";
    }

    #endregion

    public override void CrashSound()
    {
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenTable);
    }
}
