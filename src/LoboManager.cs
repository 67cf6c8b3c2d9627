/*
 * Runs the wolf's Animator and props. Each enable activates both ground objects, plays the start
 * clip and schedules depthMask to be deactivated 4.5 seconds later. Clicked randomly raises Growl
 * or Howl, and TurnOffBool lowers both after 0.1 seconds. Unity runs Awake before OnEnable, so
 * anim is set before any click even though Awake is declared lower down.
 */
using UnityEngine;

//Manage the wolf animations
public class LoboManager : MonoBehaviour {
    Animator anim;

    public GameObject ground1;
    public GameObject ground2;
    public AudioClip sound_start;
    public AudioClip sound_idle;
    public AudioClip sound_growl;
    public AudioClip sound_howl;
    public GameObject depthMask;

    void OnEnable() {
        InitElements();
        ReproduceSoundStart();
    }

    void InitElements() {
        ground1.SetActive(true);
        ground2.SetActive(true);
        Invoke("DissapearDepthMask", 4.5F);
    }

    void DissapearDepthMask() {
        depthMask.SetActive(false);
    }

    //Init stuff
    void Awake() {
        anim = GetComponent<Animator>();
    }

    //Clicked
    public void Clicked() {
        if(Random.value > 0.5) {
            anim.SetBool("Growl", true);
        } else {
            anim.SetBool("Howl", true);
        }
        // Clearing both bools after a tenth of a second makes each click a brief pulse rather than
        // leaving the parameter set.
        Invoke("TurnOffBool", 0.1F);
    }

    void TurnOffBool() {
        anim.SetBool("Growl", false);
        anim.SetBool("Howl", false);
    }

    //Manage Audio
    public void ReproduceSoundStart() {
        AudioManager.instance.ReproduceSound(sound_start, true);
    }

    public void ReproduceSoundIdle() {
        AudioManager.instance.ReproduceSound(sound_idle, false);
    }

    public void ReproduceSoundGrowl() {
        AudioManager.instance.ReproduceSound(sound_growl, true);
    }

    public void ReproduceSoundHowl() {
        AudioManager.instance.ReproduceSound(sound_howl, true);
    }
}
