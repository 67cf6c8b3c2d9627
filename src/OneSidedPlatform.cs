/*
 * Makes a platform solid only from above. Each frame its mesh collider is on while the bottom of
 * the main character's controller is at or above the platform's pivot height, and off while it is
 * below. DisableCollisions keeps the collider off for 0.2 seconds, letting the character pass
 * through it.
 */
using UnityEngine;

public class OneSidedPlatform : MonoBehaviour
{
    private MeshCollider meshCollider;
    private bool isActive = true;

    void Awake()
    {
        meshCollider = GetComponent<MeshCollider>();
    }

    private void OnEnable()
    {
        meshCollider.enabled = false;
    }

    void Update()
    {
        if(isActive)
        {
            if(GameManager.mainCharacter.GetComponent<CharacterController>().bounds.min.y < transform.position.y)
            {
                meshCollider.enabled = false;
            }
            else
            {
                meshCollider.enabled = true;
            }
        }
        else
        {
            meshCollider.enabled = false;
        }
    }

    public void DisableCollisions()
    {
        isActive = false;
        // Calling this again within 0.2 seconds queues a second enable, and the first enable to
        // run turns collisions back on.
        Invoke("EnableCollisions", 0.2f);
    }

    private void EnableCollisions()
    {
        isActive = true;
    }
}
