/*
 * Moves the object toward negative z at 24 units per second and draws the centred title. The
 * outline is drawn from the plain text, then the label on top with rich-text markup that turns the
 * suffix red.
 */
using UnityEngine;

public class Preview : MonoBehaviour {
	public GUISkin basicSkin;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * -24 * Time.deltaTime);
	}
	
	void OnGUI () {
		GUI.skin = basicSkin;
		
		GUIStyle normalStyle = new GUIStyle();
		normalStyle.normal.textColor = Color.white;	
		normalStyle.alignment = TextAnchor.MiddleCenter;	
		
		normalStyle.fontSize = 100;
		Rect previewRect = new Rect (Screen.width/2-300, Screen.height/2-50, 600, 100);
			
		TextController.OutlineText (previewRect, "VertigoEX", normalStyle, 2);
		GUI.Label (previewRect, "Vertigo<color=red>EX</color>", normalStyle);
	}
}
