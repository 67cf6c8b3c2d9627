/*
 * Barrel obstacle that rolls left at 3 units per second while tagged Destructible and visible to
 * the main camera. CrashSound retags it Untagged, which stops the rolling. Disabling it snaps it
 * back to the local position captured when it was enabled.
 */
using UnityEngine;

public class Barrel : DestructibleObject
{
    private Vector3 startingPoint;
    private float speed = 3.0f;

    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "Barrel";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        startingPoint = transform.localPosition;
        gameObject.tag = "Destructible";
    }

    void OnDisable()
    {
        transform.localPosition = startingPoint;
    }

    void Update()
    {
        // The tag check doubles as a "not yet crashed" flag, so a smashed barrel stays where it
        // was hit.
        if (gameObject.tag == "Destructible" && GetComponent<Renderer>().IsVisibleFrom(Camera.main))
            transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
    }

    #endregion

    public override void CrashSound()
    {
        gameObject.tag = "Untagged";
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBarrel);
    }
}
