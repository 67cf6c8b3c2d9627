/*
 * Drives the zombie Animator with one-shot flags, each cleared by ResetVariables 0.1 s after it is
 * set. Eye and mouth presses play their animations. If more than 10 s pass without a press or an
 * automatic tongue play, Update triggers the tongue animation. The Play methods restart an effect
 * object and play a sound.
 */
using UnityEngine;

public class ZombieManager : MonoBehaviour
{
    public static ZombieManager instance;

    private Animator anim;

    /// <summary>
    /// Holds the time of the last press or automatic tongue play. OnEnable resets it, so the 10 s
    /// count starts over after each enable.
    /// </summary>
    private float timer;

    //Animation GameObjects
    public GameObject BiteAnimation;
    public GameObject EyeAnimation;
    public GameObject ToungeAnimation;

    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        timer = Time.time;

        BiteAnimation.SetActive(false);
        EyeAnimation.SetActive(false);
        ToungeAnimation.SetActive(false);
    }

    private void Update()
    {
        // With timer at 3.0, the tongue animation fires once Time.time passes 13.0, and the count
        // then restarts from that frame.
        if(Time.time - timer > 10f)
        {
            timer = Time.time;
            anim.SetBool("Lengua", true);
            Invoke("ResetVariables", 0.1f);
        }
    }

    public void EyePressed()
    {
        timer = Time.time;
        anim.SetBool("SacarOjo", true);
        Invoke("ResetVariables", 0.1f);
    }

    public void MouthPressed()
    {
        timer = Time.time;
        anim.SetBool("Muerde", true);
        Invoke("ResetVariables", 0.1f);
    }

    public void ResetVariables()
    {
        anim.SetBool("SacarOjo", false);
        anim.SetBool("Muerde", false);
        anim.SetBool("Lengua", false);
    }

    //Animation event functions

    public void PlayBiteAnimation()
    {
        // Turning the effect off before turning it on restarts it even if it is still playing.
        BiteAnimation.SetActive(false);
        BiteAnimation.SetActive(true);
        AudioManager.instance.ReproduceSound(ARSounds.Zombie_Muerde);
    }

    public void PlayEyeAnimation()
    {
        EyeAnimation.SetActive(false);
        EyeAnimation.SetActive(true);
        AudioManager.instance.ReproduceSound(ARSounds.Zombie_Ojo);
    }

    public void PlayToungeAnimation()
    {
        ToungeAnimation.SetActive(false);
        ToungeAnimation.SetActive(true);
        AudioManager.instance.ReproduceSound(ARSounds.Zombie_Lengua);
    }

    public void PlayIdleAnimation()
    {
        AudioManager.instance.ReproduceSound(ARSounds.Zombie_Idle);
    }
}
