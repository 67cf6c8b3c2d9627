/*
 * Moves a destructible basketball left in a falling arc, but only while it is visible to the main
 * camera and still tagged Destructible. Each enable picks a random upward speed between 5 and 12,
 * and each disable snaps the ball back to its starting local position.
 */
using UnityEngine;

public class BasketBall : DestructibleObject 
{
    Vector3 startingPoint;
    private float speed = 15;
    private float downSpeed = 12;
    private float gravity = 50;

    private void Awake()
    {
        idleSpriteName = "BasketBall";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        downSpeed = Random.Range(5f, 12f);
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
            transform.position += new Vector3(-speed * Time.deltaTime, downSpeed * Time.deltaTime, 0);
        }
    }

	public override void CrashSound ()
	{
        // Clearing the tag also stops the motion in Update, so a crashed ball stays where it is.
        gameObject.tag = "Untagged";

        AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashWoddenBarrel);
	}
}
