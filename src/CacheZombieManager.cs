/*
 * Drives a creature's Animator and scene props. Each enable turns the ground-break objects on,
 * hides the split brain and mouth, and plays the start clip. Clicked picks Dance or Eat at random
 * and clears both bools a tenth of a second later. The public Show and ReproduceSound methods are
 * entry points called from outside this class.
 */
using UnityEngine;

//Manage the zombie animations
public class CacheZombieManager : MonoBehaviour {
    Animator anim;

    public GameObject groundbreak1;
    public GameObject groundbreak2;
    public GameObject splitbrain;
    public GameObject splitmouth;

    public AudioClip sound_start;
    public AudioClip sound_idle;
    public AudioClip sound_eat;
    public AudioClip sound_dance;

    void Awake() {
        anim = GetComponent<Animator>();
    }

    void OnEnable() {
        InitElements();
        ReproduceSoundStart();
    }

    void InitElements() {
        groundbreak1.SetActive(true);
        groundbreak2.SetActive(true);

        splitbrain.SetActive(false);
        splitmouth.SetActive(false);
    }

    //Split Mouth & Split Brain
    public void ShowSplitBrain() {
        splitbrain.SetActive(true);
    }

    public void ShowSplitMouth() {
        splitmouth.SetActive(true);
    }

    //Clicked
    public void Clicked() {
        // Random.value lies in 0..1, so each branch is taken about half the time; for example 0.73
        // sets Dance, while exactly 0.5 sets Eat.
        if(Random.value > 0.5) {
            anim.SetBool("Dance", true);
        } else {
            anim.SetBool("Eat", true);
        }
        
        Invoke("TurnOffBool", 0.1F);
    }

    void TurnOffBool() {
        anim.SetBool("Dance", false);
        anim.SetBool("Eat", false);
    }

    //Manage Audio
    public void ReproduceSoundStart() {
        AudioManager.instance.ReproduceSound(sound_start, true);
    }

    public void ReproduceSoundIdle() {
        AudioManager.instance.ReproduceSound(sound_idle, false);
    }

    public void ReproduceSoundEat() {
        AudioManager.instance.ReproduceSound(sound_eat, true);
    }

    public void ReproduceSoundDance() {
        AudioManager.instance.ReproduceSound(sound_dance, true);
    }
}
