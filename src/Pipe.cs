/*
 * Pipe obstacle that sets its IdlePipe idle sprite name on Awake and plays the pipe crash sound.
 */
using UnityEngine;

public class Pipe : DestructibleObject
{
    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "IdlePipe";
    }

    #endregion

    public override void CrashSound()
    {
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
    }
}
