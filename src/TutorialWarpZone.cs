using UnityEngine;

/// <summary>
/// Zone tagged TutorialWarpZone: the character is put back at the target.
/// </summary>
public class TutorialWarpZone : MonoBehaviour
{
    public GameObject target;

    public Vector3 GetWarpPosition()
    {
        return target.transform.position;
    }
}
