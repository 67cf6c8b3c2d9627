/*
 * Drives the eye's Animator. Each public trigger method sets one bool and schedules ResetVariables
 * 0.1 s later, so the flag works like a one-shot trigger. The PlayFall, PlayRaise and swipe Play
 * methods each play one ARSounds clip, and PlayIdleAnimation does nothing.
 */
using UnityEngine;

public class EyeManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds the last EyeManager to wake and is null before any has woken.
    /// </summary>
    public static EyeManager instance;

    private Animator anim;

    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
    }

    public void Fall()
    {
        anim.SetBool("Fall", true);
        Invoke("ResetVariables", 0.1f);
    }

    public void Raise()
    {
        anim.SetBool("Raise", true);
        Invoke("ResetVariables", 0.1f);
    }

    public void SwipeRight()
    {
        anim.SetBool("SwipeRight", true);
        Invoke("ResetVariables", 0.1f);
    }

    public void SwipeLeft()
    {
        anim.SetBool("SwipeLeft", true);
        Invoke("ResetVariables", 0.1f);
    }

    /// <summary>
    /// Clears all four flags, not only the one that was set, so overlapping triggers within 0.1 s
    /// are all cleared by the first reset.
    /// </summary>
    public void ResetVariables()
    {
        anim.SetBool("Fall", false);
        anim.SetBool("Raise", false);
        anim.SetBool("SwipeLeft", false);
        anim.SetBool("SwipeRight", false);
    }

    public void PlayIdleAnimation()
    {

    }

    public void PlayFallAnimation()
    {
        AudioManager.instance.ReproduceSound(ARSounds.Ojo_Cae);
    }

    public void PlayRaiseAnimation()
    {
        AudioManager.instance.ReproduceSound(ARSounds.Ojo_Sube);
    }

    public void PlaySwipeLeftAnimation()
    {
        AudioManager.instance.ReproduceSound(ARSounds.Ojo_Izquierda);
    }

    public void PlaySwipeRightAnimation()
    {
        AudioManager.instance.ReproduceSound(ARSounds.Ojo_Derecha);
    }
}
