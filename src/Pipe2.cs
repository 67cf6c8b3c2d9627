/*
 * Pipe variant that uses the IdlePipe2 idle sprite name and the shared pipe crash sound.
 */
using UnityEngine;

public class Pipe2 : DestructibleObject
{
    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "IdlePipe2";
    }

    #endregion

    public override void CrashSound()
    {
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
    }
}
