/*
 * Controls a vampire's Animator, portal and bat objects. Each enable hides the portal and bats and
 * plays the start clip, and Clicked pulses the Scare bool for 0.1 seconds. The public Show, Hide
 * and ReproduceSound methods are called from outside this class.
 */
using UnityEngine;

//Manage the vampire animations
public class SolvimexVampiro2Manager : MonoBehaviour {
    Animator anim;

    public GameObject bigPortal;
    public GameObject bats;

    public AudioClip sound_start;
    public AudioClip sound_idle;
    public AudioClip sound_scare;

    void Awake() {
        anim = GetComponent<Animator>();
    }

    void OnEnable() {
        InitElements();
        ReproduceSoundStart();
    }

    void InitElements() {
        bigPortal.SetActive(false);
        bats.SetActive(false);
    }

    //Clicked
    public void Clicked() {
        anim.SetBool("Scare", true);
        Invoke("TurnOffBool", 0.1F);
    }

    public void ShowBigPortal() {
        bigPortal.SetActive(true);
    }

    public void HideBigPortal() {
        bigPortal.SetActive(false);
    }

    public void ShowBats() {
        // Deactivating first lets a repeated call restart the bats even if they are still active.
        bats.SetActive(false);
        bats.SetActive(true);
    }

    void TurnOffBool() {
        anim.SetBool("Scare", false);
    }

    //Manage Audio
    public void ReproduceSoundStart() {
        AudioManager.instance.ReproduceSound(sound_start, true);
    }

    public void ReproduceSoundIdle() {
        AudioManager.instance.ReproduceSound(sound_idle, false);
    }

    public void ReproduceSoundScare() {
        AudioManager.instance.ReproduceSound(sound_scare, true);
    }
}
