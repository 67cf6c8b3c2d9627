using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SolvimexZombieManager : MonoBehaviour {

    //Animations
    public Animator anim;

    // Game objects
    public GameObject caserola;
    public GameObject solvimex;
    public GameObject explosion;
    public GameObject saliva;

    // Sounds
    public AudioClip sound_start;
    public AudioClip sound_idle;
    public AudioClip sound_scare;

    // Tweaks
    [Header("Tweaks")]
    public float enlargeDelay;  // It has to be equal with the Enlarge state duration at the begin of the animation
    public float transitionTime;
    public float startSize;
    public float finalSize;

    // By default on base is true
    public bool onBase = true;

    private void Awake()
    {
        // Awake runs before OnEnable, so with onBase false the first stage is requested before
        // InitElements runs.
        if(!onBase)
            Clicked();
    }

    private void OnEnable()
    {
        InitElements();
    }

    public void Clicked()
    {
        anim.SetBool("Next", true);
        // Each click queues its own reset, so the earliest pending one clears Next.
        Invoke("TurnOffBool", 1f);
    }

    public void HideCaserola()
    {
        caserola.SetActive(false);
    }


    public void HideSolvimex()
    {
        solvimex.SetActive(false);
        explosion.SetActive(true);
    }

    public void ShowSaliva()
    {
        // Turning it off first restarts the saliva effect even if it is already showing.
        saliva.SetActive(false);
        saliva.SetActive(true);
    }

    /// <summary>
    /// Runs on every enable, so re-enabling brings back the caserola and solvimex and hides the
    /// effects.
    /// </summary>
    public void InitElements()
    {
        caserola.SetActive(true);
        solvimex.SetActive(true);

        explosion.SetActive(false);
        saliva.SetActive(false);
    }

    private void TurnOffBool()
    {
        anim.SetBool("Next", false);
    }

    // Function that reproduce start audio
    public void ReproduceSoundStart()
    {
        AudioManager.instance.ReproduceSound(sound_start, true);
    }

    // Function that reproduce idle audio
    public void ReproduceSoundIdle()
    {
        AudioManager.instance.ReproduceSound(sound_idle, false);
    }

    // Function that reproduce scare audio
    public void ReproduceSoundScare()
    {
        AudioManager.instance.ReproduceSound(sound_scare, true);
    }

    // Function that starts the enlargement of the object
    private IEnumerator Enlarge()
    {
        yield return new WaitForSeconds(enlargeDelay);

        float timePassed = 0;
        // With transitionTime 2, the scale at 1 s is halfway between startSize and finalSize;
        // InverseLerp clamps at 1, so the last step lands on finalSize.
        while (timePassed <= transitionTime)
        {
            // Wait until the end of frame
            yield return new WaitForEndOfFrame();

            // "animating" the transition
            var newScale = Mathf.Lerp(startSize, finalSize, Mathf.InverseLerp(0, transitionTime, timePassed += Time.deltaTime));
            gameObject.transform.localScale = new Vector3(newScale, newScale, newScale);
        }
    }
}
