/*
 * Loops two or three pieces endlessly. Every half second, after a quarter-second delay, it checks
 * whether the leftmost piece has passed the main camera. If so, it moves that piece one spacing
 * past the rightmost piece and rotates the references. The spacing is the x distance from left to
 * mid measured at Start, and the optional right piece is lined up to match it.
 */
using UnityEngine;

public class ScrollableItems : MonoBehaviour {
	
	public GameObject leftItem;
	public GameObject midItem;
	public GameObject rightItem;
	
	Vector3 offset;
	
	void Start() {
		InvokeRepeating("CheckIfItsOut",0.25f,0.5f);
		offset = new Vector3(midItem.transform.position.x-leftItem.transform.position.x,0f,0f);
		if (rightItem!=null) {
			// For example, left at x 0 and mid at x 10 give an offset of 10, so the right piece
			// moves to x 20.
			rightItem.transform.position = new Vector3(midItem.transform.position.x + offset.x,rightItem.transform.position.y,rightItem.transform.position.z);
		}
	}
	
	void CheckIfItsOut() {
		if (leftItem.GetComponentInChildren<Renderer>().PassedTheCamera(Camera.main)) {
			ScrollPiece(offset);
		}
		
	}
	
	void ScrollPiece(Vector3 offset) {
		if(rightItem == null) {		
			// With two pieces, the left piece jumps ahead of mid and the two swap roles.
			leftItem.transform.position = new Vector3(midItem.transform.position.x + offset.x,leftItem.transform.position.y,leftItem.transform.position.z);
			GameObject aux = leftItem;
			leftItem = midItem;
			midItem = aux;
		}
		else {
			// With three pieces, the left piece goes past right, and the roles shift left by one.
			leftItem.transform.position = new Vector3(rightItem.transform.position.x + offset.x,leftItem.transform.position.y,leftItem.transform.position.z);
			GameObject aux = leftItem;
			leftItem = midItem;
			midItem = rightItem;
			rightItem = aux;
		}
	}
}
