/*
 * Runs a worm's Animator on an idle timer. After 10 seconds without a click it pulses Hide, while
 * a click pulses Show and Attack together and restarts the 10-second wait. ResetVariables clears
 * all three bools 0.1 seconds after either pulse, and the Play methods send fixed ARSounds clips
 * to AudioManager.
 */
using UnityEngine;

//Manage the worm animations
public class WormManager : MonoBehaviour {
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
        // Enabled at 20 s with no clicks, the first frame after 30 s raises Hide, and the next
        // check counts from that frame.
        if (Time.time - timer > 10.0f) {
            timer = Time.time;
            anim.SetBool("Hide", true);

            Invoke("ResetVariables", 0.1F);
        }
    }

    public void Clicked() {
        timer = Time.time;

        anim.SetBool("Show", true);
        anim.SetBool("Attack", true);
        Invoke("ResetVariables", 0.1F);
    }

    public void ResetVariables() {
        anim.SetBool("Show", false);
        anim.SetBool("Hide", false);
        anim.SetBool("Attack", false);
    }

    public void PlayAppearAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Gusano_Salida);
    }

    public void PlayAttackAnimation1() {
        AudioManager.instance.ReproduceSound(ARSounds.Gusano_Ataca1);
    }

    public void PlayAttackAnimation2() {
        AudioManager.instance.ReproduceSound(ARSounds.Gusano_Ataca2);
    }

    public void PlayAttackAnimation3() {
        AudioManager.instance.ReproduceSound(ARSounds.Gusano_Ataca3);
    }

    public void PlayHideAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Gusano_Regreso);
    }

    public void PlayIdleAnimation() {
        AudioManager.instance.ReproduceSound(ARSounds.Gusano_Idle);
    }
}
