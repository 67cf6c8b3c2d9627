/*
 * Keeps a destructible plant tagged InstaDeathZone and plays its attack clip once, on the first
 * frame the main character is within 3 units on x. Each enable rearms it.
 */
using UnityEngine;

public class CarnivorePlant : DestructibleObject 
{
	bool attacked;

    private void Awake()
    {
        idleSpriteName = "IdlePlant";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        attacked = false;
        gameObject.tag = "InstaDeathZone";
    }

    void Update()
	{
		if(!attacked)
		{
			if(GameManager.mainCharacter.transform.position.x + 3 >= transform.position.x)
			{
				attacked = true;
				tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
                anim.Play("AttackPlant");
			}
		}
	}
}
