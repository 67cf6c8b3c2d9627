/*
 * Pipe variant that uses the IdlePipe3 idle sprite name and the shared pipe crash sound.
 */
using UnityEngine;

public class Pipe3 : DestructibleObject
{
    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "IdlePipe3";
    }

    #endregion

    public override void CrashSound()
    {
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
    }
}
