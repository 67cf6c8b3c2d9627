using UnityEngine;

/// <summary>
/// Moves the whole scene by a set offset when the run ends.
/// </summary>
public class EntireGameScroll : MonoBehaviour
{
    public static EntireGameScroll instance;

    public Vector3 offset;
    public float time = 1f;

    void Awake()
    {
        instance = this;
    }

    public void Scroll()
    {
        iTween.MoveTo(gameObject, transform.position + offset, time);
    }
}
