/*
 * Moves a destructible snowball left in a falling arc, but only while it is visible to the main
 * camera and still tagged Destructible. Each enable resets its upward speed to 12, each disable
 * restores its starting local position, and CrashSound clears the tag to stop the motion.
 */
using UnityEngine;

public class CannonSnowball : DestructibleObject 
{
    Vector3 startingPoint;
    private float speed = 10;
    private float downSpeed = 12;
    private float gravity = 50;

    private void Awake()
    {
        idleSpriteName = "Snowball";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        downSpeed = 12;
        startingPoint = transform.localPosition;
        gameObject.tag = "Destructible";
    }

    private void OnDisable()
    {
        transform.localPosition = startingPoint;
    }

    void Update () 
    {
        if(gameObject.tag == "Destructible" && gameObject.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
        {
            // Movimiento del envase
            downSpeed += -gravity * Time.deltaTime;
            // With an upward speed of 12 and gravity of 50, the snowball rises for 12/50 = 0.24
            // seconds of visible time and then falls, while moving left at 10 units per second.
            transform.position += new Vector3(-speed * Time.deltaTime, downSpeed * Time.deltaTime, 0);
        }
    }

	public override void CrashSound ()
	{
        gameObject.tag = "Untagged";

        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBarrel);
	}
}
