using UnityEngine;

/// <summary>
/// A window's button: a tap sends its message to the window.
/// </summary>
public class WindowButton : MonoBehaviour
{
    public GameObject window;
    public string message;

    void OnMouseDown()
    {
        window.SendMessage(message);
    }
}
