/*
 * Checks a typed birth year before a sharing step. Show keeps the step to run and opens the
 * window. Accept then either asks again, blocks sharing for a child, or marks the age valid and
 * runs the kept step.
 */
using System;
using UnityEngine;

/// <summary>
/// Asks the birth year before sharing. An adult goes on; a child is blocked from sharing for the run.
/// </summary>
public class AgeWindow : MonoBehaviour
{
    static AgeWindow instance;

    /// <summary>
    /// Ages below this count as a child. A birth year twelve below the current one gives 12 and
    /// blocks sharing; thirteen below passes.
    /// </summary>
    const int adultAge = 13;

    public GameObject window;
    public tk2dTextMesh messageText;
    public AgeInput ageInput;

    Action onValid;

    void Awake()
    {
        instance = this;
    }

    public static void Show(string message, Action onValid)
    {
        instance.onValid = onValid;
        instance.messageText.text = message;
        instance.messageText.Commit();
        instance.window.SetActive(true);
    }

    void Accept()
    {
        int year;
        int currentYear = DateTime.Now.Year;
        // Text that is not a whole number, or a year after the current one, keeps the window open
        // with a prompt.
        if (!int.TryParse(ageInput.textMesh.text, out year) || year > currentYear)
        {
            messageText.text = "Please input a valid year.";
            messageText.Commit();
            return;
        }

        window.SetActive(false);
        if (currentYear - year < adultAge)
        {
            WindowsManager.blockSharing = true;
            GenericWindow.ShowSingleOption("Children are not allowed to use some functionality of the app but you can still play games of the app.");
        }
        else
        {
            AgeInput.validAge = true;
            onValid();
        }
    }
}
