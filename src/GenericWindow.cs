/*
 * Shows a message with one or two buttons through a static instance set in Awake. Show stores the
 * actions, and Accept or No closes the window and runs the matching one.
 */
using System;
using UnityEngine;

/// <summary>
/// A message window with one button (Accept) or two (Yes, No); a button closes it and runs its action.
/// </summary>
public class GenericWindow : MonoBehaviour
{
    static GenericWindow instance;

    public GameObject window;
    public tk2dTextMesh messageText;
    public GameObject acceptButton;
    public GameObject yesButton;
    public GameObject noButton;

    Action onYes;
    Action onNo;

    void Awake()
    {
        instance = this;
    }

    public static void ShowSingleOption(string message, Action onAccept = null)
    {
        instance.Show(message, onAccept, null, false);
    }

    public static void ShowTwoOptions(string message, Action onYes, Action onNo = null)
    {
        instance.Show(message, onYes, onNo, true);
    }

    void Show(string message, Action yes, Action no, bool twoOptions)
    {
        onYes = yes;
        onNo = no;
        messageText.text = message;
        messageText.Commit();
        // For one option the accept action is kept as onYes, so Accept runs it in either layout.
        acceptButton.SetActive(!twoOptions);
        yesButton.SetActive(twoOptions);
        noButton.SetActive(twoOptions);
        window.SetActive(true);
    }

    void Accept()
    {
        Close(onYes);
    }

    void No()
    {
        Close(onNo);
    }

    void Close(Action action)
    {
        window.SetActive(false);
        // A missing action, such as a No given without one, only closes the window.
        if (action != null)
            action();
    }
}
