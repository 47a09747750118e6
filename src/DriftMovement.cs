using UnityEngine;

public class DriftMovement : MonoBehaviour {
	public float driftTime, maxDrift = 2;
	int driftDirection = 1;
	
	// Use this for initialization
	void Start () {
		
		RandomDrift ();
	}
	
	// Update is called once per frame
	void Update () {
		// driftTime is a signed speed. It ramps between -maxDrift and maxDrift, so the object
		// sways up and down.
		transform.Translate (Vector3.up * Time.deltaTime * driftTime);
		
		if (driftDirection == 1) {
			driftTime += maxDrift * Time.deltaTime;
			
			if (driftTime > maxDrift)
				driftDirection = 0;
		}
		
		if (driftDirection == 0) {
			driftTime -= maxDrift * Time.deltaTime;
			
			if (driftTime < -maxDrift)
				driftDirection = 1;
		}
	}
	
	public void RandomDrift () {
		// Starts at a random point of the sway, heading either way.
		driftTime = Random.Range (-maxDrift, maxDrift);
		driftDirection = Random.Range (0, 2);
	}
}
