/*
 * Follows the player horizontally in LateUpdate while the main character is alive, keeping the
 * start distance from the left boundary, and after death drifts right past the player.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour 
{
	public GameObject player;
    public GameObject leftBoundary;
    Vector3 offset = new Vector3(3,1.5f,0);
	
	void Start () 
    {
        offset.x = transform.position.x - leftBoundary.transform.position.x - 2f;
	}

    void LateUpdate()
	{
		if(!GameManager.mainCharacter.isDead)
		{
	        // The camera moves only when the target x is at or ahead of it, so it never scrolls
	        // back left.
	        if(player.transform.position.x + offset.x >= transform.position.x)
	        transform.position = new Vector3(
	            player.transform.position.x + offset.x,
	            transform.position.y,
	            transform.position.z
	            );
		}
		else
		{
			// Each second closes about a third of the remaining gap to a point 25 units past the
			// player.
			transform.position += new Vector3((player.transform.position.x + 25 - transform.position.x)/3* Time.deltaTime, 0,0);
		}
    }
}
