/*
 * Plays the pumpkin's attack on click and replays its effect objects. Enabling hides both effect
 * objects, and Clicked pulses the Attack bool for 0.1 seconds. The Play methods restart an effect
 * and play a fixed ARSounds clip.
 */
using UnityEngine;

//Manage the pumpkin animations
public class PumpkinManager : MonoBehaviour {
    Animator anim;

    public GameObject AppearAnimation;
    public GameObject BiteAnimation;

    void Awake() {
        anim = GetComponent<Animator>();
    }

    void OnEnable() {
        AppearAnimation.SetActive(false);
        BiteAnimation.SetActive(false);
    }

    public void Clicked() {
        anim.SetBool("Attack", true);
        Invoke("ResetVariables", 0.1F);
    }

    public void ResetVariables() {
        anim.SetBool("Attack", false);
    }

    //Manage Audio
    public void PlayAppearAnimation() {
        // Turning the object off before on restarts it even when it is already active, so its
        // effect plays again on every call.
        AppearAnimation.SetActive(false);
        AppearAnimation.SetActive(true);
        AudioManager.instance.ReproduceSound(ARSounds.Calabaza_Appear);
    }

    public void PlayAttackAnimation() {
        BiteAnimation.SetActive(false);
        BiteAnimation.SetActive(true);
        AudioManager.instance.ReproduceSound(ARSounds.Calabaza_Muerde);
    }

    public void PlayIdleAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Calabaza_Idle);
    }
}
