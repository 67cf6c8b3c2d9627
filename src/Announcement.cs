/*
 * Shows a downloaded announcement sprite as a popup that grows out of the open button and shrinks
 * back into it, over a black backdrop. OnEnable shows the button only when DatabaseManager already
 * holds an image, and opens the popup by itself once per run through a static flag. The
 * onAnimation flag, cleared by Invoke timers set slightly longer than the tweens, makes open and
 * close ignore calls while a tween runs. Clicked either switches music and loads a scene for one
 * special link value, or opens the link.
 */
using UnityEngine;

public class Announcement : MonoBehaviour
{
    public GameObject openAnnouncementBtn;
    public SpriteRenderer announcementImage;
    public GameObject blackScreen;

    bool onAnimation;

    /// <summary>
    /// Static, so it outlives this component and scene changes: only the first OnEnable that finds
    /// an image opens the popup by itself.
    /// </summary>
    static bool firstShow = true;

    void OnEnable()
    {
        // The image arrives asynchronously, so if it is still downloading the button stays hidden
        // until the next OnEnable.
        if (DatabaseManager.instance.GetAnnouncementImage() != null)
        {
            openAnnouncementBtn.SetActive(true);
            if (firstShow)
            {
                firstShow = false;
                ShowAnnouncement();
            }
        }
        else
        {
            openAnnouncementBtn.SetActive(false);
        }
    }

    public void ShowAnnouncement()
    {
        if (onAnimation)
            return;

        onAnimation = true;
        announcementImage.sprite = DatabaseManager.instance.GetAnnouncementImage();

        announcementImage.gameObject.SetActive(true);
        // MoveFrom and ScaleFrom tween from the given values to the current ones, so the final
        // pose must be set first; closing leaves the image at zero scale on the button.
        announcementImage.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);

        announcementImage.transform.localPosition = Vector3.zero;
        // Added on every open and destroyed in CloseAnnouncement, so the image carries one
        // collider only while it is shown.
        announcementImage.gameObject.AddComponent<BoxCollider>(); 
        iTween.Stop(announcementImage.gameObject);
        iTween.MoveFrom(announcementImage.gameObject, openAnnouncementBtn.transform.position, 1);
        iTween.ScaleFrom(announcementImage.gameObject, Vector3.zero, 1);


        blackScreen.SetActive(true);

        // Cleared 0.1 s after the 1 s tweens finish, so a close cannot start mid-tween.
        Invoke("AnimationEnded", 1.1f);
    }

    public void CloseAnnouncement()
    {
        if (onAnimation)
            return;


        onAnimation = true;

        iTween.Stop(announcementImage.gameObject);
        iTween.MoveTo(announcementImage.gameObject, openAnnouncementBtn.transform.position, 0.5f);
        iTween.ScaleTo(announcementImage.gameObject, Vector3.zero, 0.5f);
        Destroy(announcementImage.gameObject.GetComponent<BoxCollider>());

        // The image and backdrop are hidden only after the 0.5 s shrink has finished.
        Invoke("AnimationCloseEnded", 0.55f);
    }

    void AnimationEnded()
    {
        onAnimation = false;
    }

    void AnimationCloseEnded()
    {
        onAnimation = false;
        announcementImage.gameObject.SetActive(false);
        blackScreen.SetActive(false);

    }

    public void Clicked()
    {
        string link = DatabaseManager.instance.GetAnnouncementLink();

        if (!string.IsNullOrEmpty(link))
        {
			// This one value loads a scene with its own music instead of opening a URL.
			if(link == "MIRARIA_EYE"){
				AudioManager.instance.ChangeMusic(MusicTracks.Halloween);
				Application.LoadLevel ("MirariaEye");
			}else{
                Application.OpenURL(link);
			}
        }
    }
}
