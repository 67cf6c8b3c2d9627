using UnityEngine;

/// <summary>
/// Reads the pointer: where it was pressed and, on release, a swipe past a set distance or a tap.
/// The runner worlds and the AR viewer share it.
/// </summary>
public class SwipeReader
{
    public float minDistance = 50f;
    public Vector3 pressPosition;
    public bool tapped;

    /// <summary>
    /// The direction of a swipe released this frame; NONE otherwise, with tapped set for a short one.
    /// </summary>
    public SwipeDirection Read()
    {
        tapped = false;
        if (Input.GetMouseButtonDown(0))
            pressPosition = Input.mousePosition;
        if (!Input.GetMouseButtonUp(0))
            return SwipeDirection.NONE;

        Vector3 delta = Input.mousePosition - pressPosition;
        if (delta.magnitude < minDistance)
        {
            tapped = true;
            return SwipeDirection.NONE;
        }
        if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
            return delta.x > 0 ? SwipeDirection.RIGHT : SwipeDirection.LEFT;
        return delta.y > 0 ? SwipeDirection.UP : SwipeDirection.DOWN;
    }
}
