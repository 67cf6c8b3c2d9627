using UnityEngine;

/// <summary>
/// Zone tagged BoostZone: the character runs this much faster while inside it.
/// </summary>
public class BoostZone : MonoBehaviour
{
    public float speed;
}
