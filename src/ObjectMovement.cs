/*
 * Moves an object backward along its local z while play is on, at the game's speed times the song
 * factor, or at minimum speed when gameEnd is set.
 */
using UnityEngine;

public class ObjectMovement : MonoBehaviour {
	public GameController gameController;
	float baseSpeed;
	public int variant = 0;
	public bool gameEnd = false;
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("__GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
		baseSpeed = -gameController.forwardSpeed * gameController.songMod;
		
		if (gameEnd) {
			baseSpeed = -gameController.minimumSpeed * gameController.songMod;
		}
		
		if (gameController.playing) {
			transform.Translate (Vector3.forward * baseSpeed * Time.deltaTime, Space.Self);
		}
		
		// Objects are destroyed at z -20 or below.
		if (transform.position.z <= -20) {
			Destroy (this.gameObject);
		}
	}
}
