using UnityEngine;

public class DebugScript : MonoBehaviour {
	public GameController gameController;
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("__GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
		// Space adds a multiplier by hand, as if one were collected.
		if (Input.GetButtonDown ("Jump")) {
			gameController.ScoreUp ();
		}
	}
}
