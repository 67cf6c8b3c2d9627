/*
 * Random helpers built on Unity's global generator.
 */
using UnityEngine;

public static class RandomExtension
{
    public static bool PercentageOcurred(float percentage)
    {
        // Values outside 0 to 100 are clamped; for example, 25 returns true when Random.value is
        // at most 0.25.
        percentage = Mathf.Clamp(percentage, 0, 100);
        return Random.value <= (percentage / 100f);
    }

    public static int RandomRangeSeed(int min, int max, ref int seed)
    {
        // Saves the global state, draws with the caller's seed, stores the advanced state back
        // into seed, then restores the global state, so seeded draws leave other uses of random
        // untouched.
        int state = Random.seed;
        Random.seed = seed;

        int randomNumber = Random.Range(min, max);

        seed = Random.seed;
        Random.seed = state;

        return randomNumber;
    }
}
