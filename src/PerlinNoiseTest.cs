using UnityEngine;

public class PerlinNoiseTest : MonoBehaviour {
	public float i = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float testValue = Mathf.PerlinNoise (i, 0);
		// Logs the spawner's index formula, stepping by 0.1 as the spawner's per does.
		Debug.Log ((int)(testValue* 10) - 1);
		i += .1f;
	}
}
