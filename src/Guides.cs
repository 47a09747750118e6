/*
 * Shows or hides the guide meshes according to toggleGuides. The player's guide turns green when a
 * forward ray from the root object hits something tagged Score, and red otherwise.
 */
using UnityEngine;

public class Guides : MonoBehaviour {
	GameController gameController;
	public bool playerGuide;
	Transform parentObject;
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("__GameController").GetComponent<GameController>();
		parentObject = transform.root;
	}
	
	// Update is called once per frame
	void Update () {
		transform.GetComponent<MeshRenderer>().enabled = gameController.toggleGuides;
		
		if (playerGuide && gameController.toggleGuides) {
			renderer.material.color = Color.red;
			
			RaycastHit hit;
			// The ray starts at the root object's position and points along world forward with no
			// length limit. If it hits nothing, the red set above stays.
			if (Physics.Raycast (parentObject.position, Vector3.forward, out hit, Mathf.Infinity)) {
				if (hit.collider.tag == "Score") {
					renderer.material.color = Color.green;
				} else {
					Debug.Log (hit.collider);
					renderer.material.color = Color.red;
				}
			}
		}
	}
}
