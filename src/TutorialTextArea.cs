using UnityEngine;

/// <summary>
/// Zone tagged TutorialTextArea: shows its text in the tutorial popup.
/// </summary>
public class TutorialTextArea : MonoBehaviour
{
    public string text;

    public void ShowText()
    {
        tk2dTextMesh popupText = GameManager.instance.PopupTutorial.GetComponentInChildren<tk2dTextMesh>();
        popupText.text = text;
        popupText.Commit();
    }
}
