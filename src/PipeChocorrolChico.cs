/*
 * Pipe obstacle that uses the TuboChico idle sprite name and plays the shared pipe crash sound
 * when hit.
 */
using UnityEngine;

public class PipeChocorrolChico : DestructibleObject
{
    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "TuboChico";
    }

    #endregion

    public override void CrashSound()
    {
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
    }
}
