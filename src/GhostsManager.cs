/*
 * Cycles a ghost's Animator on a timer. Fifteen seconds without a click raises Hide and Appear
 * together, while a click raises Scare and restarts the wait. ResetVariables clears each pulse 0.1
 * seconds later, and the Play methods pass fixed ARSounds entries to AudioManager.
 */
using UnityEngine;

//Manage the ghosts animations
public class GhostsManager : MonoBehaviour {
    Animator anim;
    float timer;

    void Awake() {
        anim = GetComponent<Animator>();
    }

    void OnEnable() {
        timer = Time.time;
    }

    // Update is called once per frame
    void Update() {
        // Timer holds the start of the current interval; enabled at 100 s, the first frame past
        // 115 s fires, and the next interval counts from that frame.
        if(Time.time - timer > 15.0f) {
            timer = Time.time;

            anim.SetBool("Hide", true);
            anim.SetBool("Appear", true);

            Invoke("ResetVariables", 0.1F);
        }
    }

    public void Clicked() {
        timer = Time.time;

        anim.SetBool("Scare", true);
        Invoke("ResetVariables", 0.1F);
    }

    public void ResetVariables() {
        anim.SetBool("Appear", false);
        anim.SetBool("Hide", false);
        anim.SetBool("Scare", false);
    }

    public void PlayAppearAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Fantasmas_Appear);
    }

    public void PlayScareAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Fantasmas_Sustos);
    }

    public void PlayIdleAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Fantasmas_Idle);
    }

    public void PlayDisappearAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Fantasmas_Regreso);
    }
}
