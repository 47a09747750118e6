/*
 * Drifts the object to a goal mirrored through the origin and scaled by 1.5, clamped to ±7 on x
 * and ±6 on y. On arrival it waits 1.25 s and then picks the next goal.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour {
	public float driftSpeed = 1;
	public float goalX, goalY;
	float lag;
	Vector3 goalPosition;
	
	// Use this for initialization
	void Start () {
		// Starting at x 2, the goals run −3, 4.5 and −6.75, then 10.1 is clamped to 7, so the
		// swings grow until they reach the bounds.
		goalX = transform.position.x * -1.5f;
		goalY = transform.position.y * -1.5f;
		
		goalX = Mathf.Clamp (goalX, -7, 7);
		goalY = Mathf.Clamp (goalY, -6, 6);
	}
	
	// Update is called once per frame
	void Update () {
		lag -= Time.deltaTime;
		
		goalPosition = new Vector3(goalX, goalY, transform.position.z);
		if (Vector3.Distance (transform.position, goalPosition) > .1f && lag <= 0) {
			transform.position = Vector3.MoveTowards (transform.position, goalPosition, driftSpeed * Time.deltaTime);
		}
		
		if (Vector3.Distance (transform.position, goalPosition) <= .1f) {
			lag = 1.25f;
			goalX = transform.position.x * -1.5f;
			goalY = transform.position.y * -1.5f;
			
			goalX = Mathf.Clamp (goalX, -7, 7);
			goalY = Mathf.Clamp (goalY, -6, 6);
		}
	}
}
