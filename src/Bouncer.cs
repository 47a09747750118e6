/*
 * Moves an object back and forth within fixed bounds by bouncing between raycast hit points. Start
 * places it at a random spot in its parent's z plane and aims at the parent's position. Update
 * pushes the target outward by variation each frame and moves toward it. Within one unit of the
 * target, UpdatePositions reflects the travel direction off the surface the ray hits to choose the
 * next target.
 */
using UnityEngine;

public class Bouncer : MonoBehaviour {
	public float speed, variation = 1.05f, maxX = 5f, minX = -5f, maxY = 5f, minY = -5f;
	Vector3 currentPos, nextPos;
	Transform myParent;
	
	void Start () {
		float xPos = Random.Range (-5, 5);
		float yPos = Random.Range (-5, 5);
		myParent = transform.parent;
		transform.position = new Vector3 (xPos, yPos, myParent.position.z);
		currentPos = transform.position;
		nextPos =  myParent.position;
		UpdatePositions ();
	}
	
	void Update () {
		// The target creeps outward each frame until it reaches the bounds, e.g. x 2 becomes 2.1,
		// then 2.205, and stops at 5.
		float xPos = Mathf.Clamp (nextPos.x * variation, minX, maxX);
		float yPos = Mathf.Clamp (nextPos.y * variation, minY, maxY);
		
		nextPos = new Vector3 (xPos, yPos, myParent.position.z);
		transform.position = Vector3.MoveTowards (transform.position, nextPos, speed * Time.deltaTime);
		
		if (Vector3.Distance (transform.position,nextPos) < 1)
			UpdatePositions ();
	}
	
	void UpdatePositions () {
		Vector3 reflectionPoint = Vector3.zero;
		
		RaycastHit hitA;
		// The first ray follows the current travel direction, and its normal gives the bounce. The
		// second ray, cast from that hit point, finds where the bounce lands.
		if (Physics.Raycast (currentPos, nextPos-currentPos, out hitA)) {
			reflectionPoint = Vector3.Reflect ((nextPos-currentPos).normalized, hitA.normal);
		}
		
		RaycastHit hitB;
		if (Physics.Raycast (hitA.point, reflectionPoint, out hitB)) {
			currentPos = nextPos;
			nextPos = hitB.point;
		}
		
		// Targets closer than 2 units fall back to the parent's position, so the object never
		// settles into tiny hops.
		if (Vector3.Distance (nextPos,currentPos) < 2) {
			nextPos = myParent.position;
		}
	}
}
