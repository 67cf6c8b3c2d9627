/*
 * Gives each collectible a random kind whenever it becomes active. It draws a number from 1 to
 * 101, then picks an animation clip and a tag from bands that depend on the loaded level.
 * Collected plays the pickup clip. When GameManager.useSeed is set, the draws come from one seed
 * shared by every instance, so the order of kinds follows the starting seed; otherwise the draws
 * use Unity's global random.
 */
using UnityEngine;

public class CollectiblePowerup : MonoBehaviour 
{
	tk2dSpriteAnimator animator;

    /// <summary>
    /// Static, so all collectibles advance one shared seeded sequence. While it is 0, the next
    /// seeded draw first loads GameManager.startingSeed.
    /// </summary>
    private static int seed = 0;

    private void Awake()
    {
        animator = GetComponent<tk2dSpriteAnimator>();
    }

    void Start()
    {
        SetSprite();
    }

    private void OnEnable()
    {
        SetSprite();
    }

    private void SetSprite()
    {
        if (GameManager.useSeed && seed == 0)
        {
            seed = GameManager.startingSeed;
        }

        // The level is chosen by the loaded scene name. Any scene other than the three checked
        // uses the first-level table.
        if (Application.loadedLevelName == "Pinguinos")
        {
            // Random.Range with int arguments excludes the maximum, so draws run from 1 to 101 and
            // each band's share is its count out of 101. Here 78 of 101 give dash fragments, 3
            // health, 5 points, 8 Chocolate, 6 Crema, and only 101 gives the skateboard.
            int seedRandom = RandomRange(1, 102);

            if (seedRandom <= 78)
            {
                gameObject.tag = "DashFragment";
                animator.Play("Pinguino");
            }
            else if (seedRandom <= 81)
            {
                gameObject.tag = "Health";
                animator.Play("Health");
            }
            else if (seedRandom <= 86)
            {
                gameObject.tag = "Gansipoint";
                animator.Play("Solvimex");
            }
            else if (seedRandom <= 94)
            {
                animator.Play("Chocolate");
                gameObject.tag = "LevelCompletionFragment";
            }
            else if (seedRandom <= 100)
            {
                animator.Play("Crema");
                gameObject.tag = "LevelCompletionFragment";
            }
            else
            {
                animator.Play("Skateboard");
                gameObject.tag = "UnlockSkate";
            }

        }
        else if (Application.loadedLevelName == "Skate")
        {
            // Skate always gives the same pickup and draws nothing, so it does not advance the
            // seed.
            gameObject.tag = "Gansipoint";
            animator.Play("Solvimex");

        }
        else if (Application.loadedLevelName == "Chocorrol")
        {
            // Same 1-to-101 draw with a smaller dash band of 67, then 3 health, 5 points, 5
            // Chocolate, 15 Piña, 5 Crema and 1 skateboard.
            int seedRandom = RandomRange(1, 102);

            if (seedRandom <= 67)
            {
                gameObject.tag = "DashFragment";
                animator.Play("Chocorrol");
            }
            else if (seedRandom <= 70)
            {
                gameObject.tag = "Health";
                animator.Play("Health");
            }
            else if (seedRandom <= 75)
            {
                gameObject.tag = "Gansipoint";
                animator.Play("Solvimex");
            }
            else if (seedRandom <= 80)
            {
                gameObject.tag = "LevelCompletionFragment";
                animator.Play("Chocolate");
            }
            else if (seedRandom <= 95)
            {
                gameObject.tag = "LevelCompletionFragment";
                animator.Play("Piña");
            }
            else if (seedRandom <= 100)
            {
                animator.Play("Crema");
                gameObject.tag = "LevelCompletionFragment";
            }
            else
            {
                animator.Play("Skateboard");
                gameObject.tag = "UnlockSkate";
            }
        }
        else // First level
        {
            // Dash fragments are split evenly between two clips, 1 to 39 and 40 to 78. The values
            // 85 to 92 and 93 to 100 give the two completion fragments, and 101 unlocks the skate.
            int seedRandom = RandomRange(1, 102);

            if (seedRandom <= 39)
            {
                animator.Play("BarritaFresa");
                gameObject.tag = "DashFragment";
            }
            else if (seedRandom <= 78)
            {
                animator.Play("BarritaPiña");
                gameObject.tag = "DashFragment";
            }
            else if (seedRandom <= 81)
            {
                gameObject.tag = "Health";
                animator.Play("Health");
            }
            else if (seedRandom <= 84)
            {
                gameObject.tag = "Gansipoint";
                animator.Play("Solvimex");
            }
            else if (seedRandom <= 92)
            {
                animator.Play("Fresa");
                gameObject.tag = "LevelCompletionFragment";
            }
            else if (seedRandom <= 100)
            {
                animator.Play("Piña");
                gameObject.tag = "LevelCompletionFragment";
            }
            else
            {
                animator.Play("Skateboard");
                gameObject.tag = "UnlockSkate";
            }
        }
    }

	/// <summary>
	/// Only plays the Collected clip; the tag set by SetSprite stays as it was.
	/// </summary>
	public void Collected()
	{
		animator.Play("Collected");
	}

    /// <summary>
    /// Every draw goes through here, so seeded and unseeded play use the same bands. The seeded
    /// path updates the shared seed by reference.
    /// </summary>
    int RandomRange(int min, int max)
    {
        if (GameManager.useSeed)
        {
            return RandomExtension.RandomRangeSeed(min, max, ref seed);
        }
        else
        {
            return Random.Range(min, max);
        }
    }

}
