/*
 * Drives the first vampire scene. Each enable hides both portals, the bats, solvimexMesh and
 * solvimexDientes without playing any sound. ReproduceSoundStart brings the mesh and dientes
 * objects back along with the start clip. Clicked pulses Scare for 0.1 seconds, and
 * ReproduceSoundBoca alternates between two mouth clips.
 */
using UnityEngine;

//Manage the vampire animations
public class SolvimexVampiroManager : MonoBehaviour {
    Animator anim;

    public GameObject smallPortal;
    public GameObject bigPortal;
    public GameObject bats;
    public GameObject solvimexMesh;
    public GameObject solvimexDientes;

    public AudioClip sound_start;
    public AudioClip sound_ojos;
    public AudioClip sound_boca1;
    public AudioClip sound_boca2;
    public AudioClip sound_scare;

    bool bocaSound = true;

    void Awake() {
        anim = GetComponent<Animator>();
    }

    void OnEnable() {
        InitElements();
    }

    void InitElements() {
        smallPortal.SetActive(false);
        bigPortal.SetActive(false);
        bats.SetActive(false);
        solvimexMesh.SetActive(false);
        solvimexDientes.SetActive(false);
    }

    //Clicked
    public void Clicked() {
        anim.SetBool("Scare", true);
        Invoke("TurnOffBool", 0.1F);
    }

    public void ShowSmallPortal() {
        smallPortal.SetActive(true);
    }

    public void ShowBigPortal() {
        bigPortal.SetActive(true);
    }

    public void HideBigPortal() {
        bigPortal.SetActive(false);
    }

    public void ShowBats() {
        bats.SetActive(false);
        bats.SetActive(true);
    }

    void TurnOffBool() {
        anim.SetBool("Scare", false);
    }

    //Manage Audio
    public void ReproduceSoundStart() {
        // These two objects are hidden by InitElements, so after an enable they stay hidden until
        // this method runs.
        solvimexMesh.SetActive(true);
        solvimexDientes.SetActive(true);
        AudioManager.instance.ReproduceSound(sound_start, true);
    }

    public void ReproduceSoundIdle() {
        AudioManager.instance.ReproduceSound(sound_ojos, false);
    }

    public void ReproduceSoundScare() {
        AudioManager.instance.ReproduceSound(sound_scare, true);
    }

    public void ReproduceSoundBoca() {
        if(bocaSound) {
            AudioManager.instance.ReproduceSound(sound_boca1, false);
        } else {
            AudioManager.instance.ReproduceSound(sound_boca2, false);
        }
        // bocaSound is not reset by OnEnable, so the alternation continues across enables: calls
        // go boca1, boca2, boca1 and so on from the first call.
        bocaSound = !bocaSound;
    }
}
