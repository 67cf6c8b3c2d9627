/*
 * Rolling rock that moves left and spins at 150 degrees per second while tagged InstaDeathZone and
 * visible to the main camera. CrashSound retags it Untagged, which stops its motion. Disabling it
 * restores the local position captured when it was enabled.
 */
using UnityEngine;

public class Rock : DestructibleObject
{
    private Vector3 startingPoint;
    private float speed = 3.0f;

    #region Monobehavior Callbacks

    void Awake()
    {
        idleSpriteName = "Rock";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        startingPoint = transform.localPosition;
        // With this tag, a character that is not dashing loses all its HP on contact.
        gameObject.tag = "InstaDeathZone";
    }

    void OnDisable()
    {
        transform.localPosition = startingPoint;
    }

    void Update()
    {
        if (gameObject.tag == "InstaDeathZone" && GetComponent<Renderer>().IsVisibleFrom(Camera.main))
        {
            transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
            transform.Rotate(new Vector3(0, 0, 1), 150.0f * Time.deltaTime);
        }
    }

    #endregion

    public override void CrashSound()
    {
        gameObject.tag = "Untagged";
        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBarrel);
    }
}
