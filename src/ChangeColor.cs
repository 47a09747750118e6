using UnityEngine;

public class ChangeColor : MonoBehaviour {
	public GameController gameController;
	ColorController colorController;
	public string myType;
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("__GameController").GetComponent<GameController>();
		colorController = GameObject.Find("ColorController").GetComponent<ColorController>();
	}
	
	// Update is called once per frame
	void Update () {
		// Writes to the shared material, so every renderer using it takes this colour. myType
		// picks the channel order in ColorUpdate.
		gameObject.renderer.sharedMaterial.color = colorController.ColorUpdate (myType);
	}
}
