using UnityEngine;

/// <summary>
/// The AR viewer's input: a tap sends Clicked to the object under the pointer, and a sideways swipe
/// that starts on one sends it LeftSwipe or RightSwipe.
/// </summary>
public class ARManager : MonoBehaviour
{
    // Set while a target waits for or shows its model, so one model is asked for at a time.
    public static bool foundTarget = false;

    SwipeReader swipe = new SwipeReader();
    GameObject pressed;

    void Awake()
    {
        foundTarget = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            pressed = ObjectUnderPointer();

        SwipeDirection direction = swipe.Read();
        if (pressed == null)
            return;
        if (swipe.tapped)
            pressed.SendMessage("Clicked");
        else if (direction == SwipeDirection.LEFT)
            pressed.SendMessage("LeftSwipe");
        else if (direction == SwipeDirection.RIGHT)
            pressed.SendMessage("RightSwipe");
    }

    GameObject ObjectUnderPointer()
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            return hit.collider.gameObject;
        return null;
    }
}
