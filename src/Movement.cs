/*
 * Steers the player during play. Fire3 switches between full speed and half speed, and the
 * position is clamped to a rectangle. While the boost effect runs at multiplier 12 or more, the
 * player spins around z at 18 degrees per second, then snaps to the next quarter turn when the
 * effect ends.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	public GameController gameController;
	public float moveSpeed = 10, yLimit = 5, xLimit = 7;
	public bool moveToggle;
	public float moveMod = 1;
	public float goalRotation;
	public bool goalSet;
	public bool secondaryGoal;
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("__GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
		if (gameController.playing) {
			if (Input.GetButtonDown("Fire3")) {
				moveToggle = !moveToggle;
				if (moveToggle)
					moveMod = .5f;
				
				if (!moveToggle)
					moveMod = 1;
			}
			
			// Translate uses local axes, so while rotated the input moves along the turned axes.
			transform.Translate (Vector3.right * Input.GetAxis ("Horizontal") * moveSpeed * moveMod * Time.deltaTime);
			transform.Translate (Vector3.up * Input.GetAxis ("Vertical") * moveSpeed * moveMod * Time.deltaTime);
			
			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -xLimit, xLimit), 
											Mathf.Clamp (transform.position.y, -yLimit, yLimit), transform.position.z);
			
			if (gameController.effectActive && gameController.scoreModifier >= 12) {
				// A timer above 5 means ScoreUp extended the effect. Clearing goalSet advances the
				// goal by another quarter turn.
				if (gameController.effectTimer > 5 && !secondaryGoal) {
					goalSet = false;
					secondaryGoal = true;
				}
					
				if (!goalSet) {
					goalRotation += 90;
					// Angles wrap, e.g. 270 + 90 becomes 0.
					if (goalRotation >= 360) {
						goalRotation -= 360;
					}
					goalSet = !goalSet;
				}
				transform.RotateAround (transform.position, Vector3.forward, 18 * Time.deltaTime);
			}
			
			if (!gameController.effectActive && gameController.scoreModifier >= 12 && goalSet == true) {
				goalSet = !goalSet;
				secondaryGoal = false;
				if (transform.rotation.z != goalRotation)		{
					// When the effect ends, the spin is dropped and the player is set straight to
					// the goal angle.
					transform.localEulerAngles = new Vector3 (0, 0, goalRotation);
				}
			}
		}
	}
}
