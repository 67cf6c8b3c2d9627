/*
 * Pipe obstacle that uses the TuboGrande idle sprite name and plays the shared pipe crash sound
 * when hit.
 */
using UnityEngine;

public class PipeChocorrolGrande : DestructibleObject
{
    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "TuboGrande";
    }

    #endregion

    public override void CrashSound()
    {
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
    }
}
