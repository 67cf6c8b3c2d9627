using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrankensteinManager : MonoBehaviour {

    //Animations
    public Animator anim;

    //Commmon gameObjects
    public GameObject explosion;
    public GameObject zap1;
    public GameObject zap2;

    //Audios
    public AudioClip sound_start;
    public AudioClip sound_eyes;
    public AudioClip sound_dance;

    //Musical notes
    public GameObject[] musicalNotes;

    /// <summary>
    /// Starts blocked; OnEnable schedules the unblock 4.5 s later.
    /// </summary>
    public bool inputBlocked = true;

    public bool onBase = true;

    private void Awake()
    {
        
    }

    private void OnEnable()
    {
        // Every enable resets the effects, replays the start sound and schedules the unblock
        // again.
        InitElements();
        ReproduceSoundStart();
    }

    private void InitElements()
    {
        // Always activated elements
        explosion.SetActive(true);

        // Not activated elements
        zap1.SetActive(false);
        zap2.SetActive(false);

        // By default participation available
        Invoke("EnableInput", 4.5f);
    }

    private void EnableInput() { inputBlocked = false; }

    public void Clicked()
    {
        // Off base the block is ignored, so every click starts a dance.
        if (!onBase)
        {
            inputBlocked = false;
        }

        if (inputBlocked) { return; }
        // After a click only ActivatePersistentNotes clears this, 0.2 + 1 + 5.5 = 6.7 s later, and
        // it runs only with exactly three notes.
        inputBlocked = true;

        // Start dance
        anim.SetBool("Dance", true);

        // Activate particle system
        if (musicalNotes.Length == 3 )
            StartCoroutine("ActivateInstantNotes");

        Invoke("TurnOffBool", 0.1f);
    }

    private void TurnOffBool()
    {
        anim.SetBool("Dance", false);
    }

    public void ShowZap()
    {
        // Prevent gliching
        zap1.SetActive(false);
        zap2.SetActive(false);

        // Show zap
        zap1.SetActive(true);
        zap2.SetActive(true);
    }

    /// <summary>
    /// Index 2 is the instant burst; indices 0 and 1 are the persistent notes.
    /// </summary>
    private IEnumerator ActivateInstantNotes()
    {
        // Waiting for 0.2 seconds
        yield return new WaitForSeconds(0.2f);

        // Activating instant notes gameobject
        musicalNotes[2].SetActive(false);
        musicalNotes[2].SetActive(true);

        // Waiting for 1 seconds
        yield return new WaitForSeconds(1f);

        StartCoroutine("ActivatePersistentNotes");
    }

    private IEnumerator ActivatePersistentNotes()
    {
        // Activating persistent notes gameobjects
        musicalNotes[0].SetActive(false);
        musicalNotes[1].SetActive(false);
        musicalNotes[0].SetActive(true);
        musicalNotes[1].SetActive(true);

        // Allow dance participation
        yield return new WaitForSeconds(5.5f);
        inputBlocked = false;
    }

    // Function that reproduce start audio
    public void ReproduceSoundStart()
    {
        AudioManager.instance.ReproduceSound(sound_start, true);
    }

    // Function that reproduce eyes audio
    public void ReproduceSoundEyes()
    {
        AudioManager.instance.ReproduceSound(sound_eyes, false);
    }

    // Function that reproduce dance audio
    public void ReproduceSoundDance()
    {
        AudioManager.instance.ReproduceSound(sound_dance, true);
    }
}
