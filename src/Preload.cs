using UnityEngine;

public class Preload : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Waits until scene 1 has streamed in before loading it.
		if (Application.CanStreamedLevelBeLoaded (1)) {
			Application.LoadLevel (1);
		}
	}
}
