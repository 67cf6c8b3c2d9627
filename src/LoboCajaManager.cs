/*
 * Alternates a material between two colors while firing thunderbolt objects in step. After
 * startDelay it loops forever: it swaps the color, restarts one thunderbolt and its first child,
 * then waits for the next entry of intervals. Both the interval and the thunderbolt sequences
 * advance cyclically, and the thunderbolt sequence starts at a random index. Thunderstorm is a
 * separate loop that fires a random thunderbolt after a random wait between minInterval and
 * maxInterval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoboCajaManager : MonoBehaviour
{
    //Colors
    [Header("Colors")]
    public Color color1;
    public Color color2;

    //Blinking lights
    [Header("Blinking")]
    public float startDelay;
    public float[] intervals;

    public Material objectMaterial;

    //Intervals
    [Header("Thunderstorm")]
    public GameObject[] thunderbolts;
    public float minInterval;
    public float maxInterval;

    void Start()
    {
        objectMaterial.color = color1;

        // State machine
        StartCoroutine("BlinkingColorsStart");
    }

    private IEnumerator BlinkingColorsStart()
    {
        // Start the animation
        yield return new WaitForSeconds(startDelay);
        StartCoroutine("BlinkingColors");
    }

    private IEnumerator BlinkingColors()
    {
        // Both intervals and thunderbolts are indexed without a length check, so each must hold at
        // least one entry.
        int intervalIndex = 0;
        int thunderboltIndex = UnityEngine.Random.Range(0, thunderbolts.Length);
        while (true)
        {
            // Invert the colors
            objectMaterial.color = objectMaterial.color == color1 ? color2 : color1;

            // Turning the object off before turning it on restarts it even if it is still active
            // from the previous cycle.
            thunderbolts[thunderboltIndex].SetActive(false);
            thunderbolts[thunderboltIndex].SetActive(true);

            thunderbolts[thunderboltIndex].transform.GetChild(0).gameObject.SetActive(false);
            thunderbolts[thunderboltIndex].transform.GetChild(0).gameObject.SetActive(true);

            yield return new WaitForSeconds(intervals[intervalIndex]);

            // Wraps to 0 after the last entry; with three intervals the index runs 0, 1, 2, 0.
            intervalIndex = (intervalIndex + 1) == intervals.Length ? 0 : intervalIndex + 1;
            thunderboltIndex = (thunderboltIndex + 1) == thunderbolts.Length ? 0 : thunderboltIndex + 1;
        }
    }

    private IEnumerator ThunderstormStart()
    {
        // Start the animation
        yield return new WaitForSeconds(startDelay);
        StartCoroutine("Thunderstorm");
    }

    private IEnumerator Thunderstorm()
    {
        while (true)
        {
            // Making random thunderbolt
            int index = UnityEngine.Random.Range(0, thunderbolts.Length);
            thunderbolts[index].SetActive(false);
            thunderbolts[index].SetActive(true);

            yield return new WaitForSeconds(UnityEngine.Random.Range(minInterval, maxInterval));
        }
    }
}
