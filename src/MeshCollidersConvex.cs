/*
 * On Awake, including in edit mode, sets every MeshCollider on this object and its children,
 * inactive ones included, to convex.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class MeshCollidersConvex : MonoBehaviour
{
    void Awake()
    {
        MeshCollider[] meshColliders = gameObject.GetComponentsInChildren<MeshCollider>(true);
        foreach(MeshCollider meshCollider in meshColliders)
        {
            meshCollider.convex = true;
        }
    }
}
