/*
 * Plays the vampire scene and decides which prize message to show. Each enable resets the props,
 * message sprite and button collider, assumes a connection error, starts a winner poll and
 * schedules ShowMessage for nine seconds later. PollingResponse may chain into a gameplay request
 * whose GameplayResponse refines selectedMessage. ShowMessage displays whatever selectedMessage
 * holds at that moment and enables the button only for the two winning sprites.
 */
using UnityEngine;
using Boomlagoon.JSON;

//Manage the vampire animations and the prize result
public class SolvimexVampiro3Manager : MonoBehaviour {
    Animator anim;

    public GameObject bigPortal;
    public GameObject bats;

    public AudioClip sound_start;
    public AudioClip sound_idle;
    public AudioClip sound_scare;

    public SpriteRenderer message;
    public Sprite winMessage;
    public Sprite prevWonMessage;
    public Sprite loseMessage;
    public Sprite connectionErrorMessage;
    public Sprite errorMessage;

    public BoxCollider colliderButton;

    Sprite selectedMessage;

    void Awake() {
        anim = GetComponent<Animator>();
    }

    void OnEnable() {
        InitElements();
        ReproduceSoundStart();

        selectedMessage = connectionErrorMessage;
        DBFunctions.MillenniumWinnerPolling(PollingResponse);
        Invoke("ShowMessage", 9);
    }

    void PollingResponse(JSONObject response) {
        JSONObject data = response.GetObject("data");
        // A missing code counts as 0; a numeric value such as 200.0 is cast to 200.
        int code = data.ContainsKey("code") ? (int)data.GetValue("code").Number : 0;

        if (code == 200) {
            // A missing outcome defaults to loser, which leads to a gameplay request rather than a
            // win.
            string outcome = data.TryGetString("outcome", "loser");
            if (outcome == "winner") {
                selectedMessage = prevWonMessage;
                // The game and winner ids from the response are stored in PlayerPrefs and saved at
                // once; missing ones are stored as empty strings.
                PlayerPrefs.SetString("game_id", data.TryGetString("game_id", string.Empty));
                PlayerPrefs.SetString("winner_id", data.TryGetString("winner_id", string.Empty));
                PlayerPrefs.Save();
            } else {
                DBFunctions.MillenniumGamePlay(GameplayResponse);
            }
        } else if (code == 204) {
            selectedMessage = errorMessage;
        } else {
            DBFunctions.MillenniumGamePlay(GameplayResponse);
        }
    }

    void GameplayResponse(JSONObject response) {
        JSONObject data = response.GetObject("data");
        int code = data.ContainsKey("code") ? (int)data.GetValue("code").Number : 0;

        if (code == 200) {
            string outcome = data.TryGetString("outcome", "loser");
            if (outcome == "winner") {
                selectedMessage = winMessage;
                PlayerPrefs.SetString("game_id", data.TryGetString("game_id", string.Empty));
                PlayerPrefs.SetString("winner_id", data.TryGetString("winner_id", string.Empty));
                PlayerPrefs.Save();
            } else if(outcome == "loser") { 
                selectedMessage = loseMessage;
            } else {
                selectedMessage = errorMessage;
            }
        } else if(code == 0) {
            selectedMessage = connectionErrorMessage;
        } else if (code == 401) {
            selectedMessage = errorMessage;
        } else if (code == 403) {
            selectedMessage = errorMessage;
        } else if (code == 500) {
            selectedMessage = errorMessage;
        } else {
            selectedMessage = errorMessage;
        }
    }

    void ShowMessage() {
        message.sprite = selectedMessage;
        if(selectedMessage == winMessage || selectedMessage == prevWonMessage) {
            colliderButton.enabled = true;
        }
    }

    void InitElements() {
        bigPortal.SetActive(false);
        bats.SetActive(false);
        message.sprite = null;
        colliderButton.enabled = false;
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
