using UnityEngine;

/// <summary>
/// Where the windows live. Once a child's birth year is given, sharing stays blocked for the run.
/// </summary>
public class WindowsManager : MonoBehaviour
{
    public static bool blockSharing = false;
}
