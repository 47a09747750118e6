using UnityEngine;

public class LightColor : MonoBehaviour {
	public ColorController colorController;
	public string myType;
	
	// Use this for initialization
	void Start () {
		colorController = GameObject.Find("ColorController").GetComponent<ColorController>();
	}
	
	// Update is called once per frame
	void Update () {
		// The light follows the shared colour cycle, and myType picks the channel order.
		gameObject.light.color = colorController.ColorUpdate (myType);
	}
}
