using UnityEngine;

public class GameoverOnHit : MonoBehaviour {
	public GameController gameController;
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("__GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			// Disabling the player's collider stops further triggers from ending the game again.
			col.enabled = false;
			gameController.EndGame ("Loser");
		}
	}
}
