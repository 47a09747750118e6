/*
 * Cycles one shared color around the hue wheel in six phases, each raising or lowering a single
 * channel at colorSpeed per second. Other objects request channel-swapped versions of this color,
 * so default, enemy and bullet colors differ in hue but change in step.
 */
using UnityEngine;

public class ColorController : MonoBehaviour {
	float redValue = 1;
	float blueValue;
	float greenValue;
	
	public float minColorSpeed = .01f, colorSpeed = .01f, maxColorSpeed = .25f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The phase tests compare against exact 0 and 1. This works because the clamps below snap
		// an overshooting channel back to the limit, so the next frame enters the next phase. From
		// (1,0,0) the color runs red, magenta, blue, cyan, green, yellow and back to red.
		if (redValue == 1 && greenValue == 0 && blueValue < 1) {
			blueValue +=  colorSpeed * Time.deltaTime;
		} else if (redValue > 0 && greenValue == 0 && blueValue == 1) {
			redValue -= colorSpeed * Time.deltaTime;
		} else if (redValue == 0 && greenValue < 1 && blueValue == 1) {
			greenValue +=  colorSpeed * Time.deltaTime;
		} else if (redValue == 0 && greenValue == 1 && blueValue > 0) {
			blueValue -= colorSpeed * Time.deltaTime;
		} else if (redValue < 1 && greenValue == 1 && blueValue == 0) {
			redValue +=  colorSpeed * Time.deltaTime;
		} else if (redValue == 1 && greenValue > 0 && blueValue == 0) {
			greenValue -= colorSpeed * Time.deltaTime;
		}
		
		redValue = Mathf.Clamp (redValue, 0, 1);
		blueValue = Mathf.Clamp (blueValue, 0, 1);
		greenValue = Mathf.Clamp (greenValue, 0, 1);
	}
	
	/// <summary>
	/// Restarts the cycle at pure red and at the slowest speed at the start of each run.
	/// </summary>
	public void InitializeColors () {
		redValue = 1f;
		greenValue = 0f;
		blueValue = 0f;
		colorSpeed = minColorSpeed;
	}
	
	/// <summary>
	/// "Enemy" returns the channels as (g,b,r) and "Bullet" as (b,r,g). Any other type gets the
	/// unswapped color.
	/// </summary>
	public Color ColorUpdate (string type = "Default") {
		Color mainColor = new Color (redValue, greenValue, blueValue);
		
		if (type == "Default") {
			mainColor = new Color (redValue, greenValue, blueValue);
		}
		
		if (type == "Enemy") {
			mainColor = new Color (greenValue, blueValue, redValue);
		}
		
		if (type == "Bullet") {
			mainColor = new Color (blueValue, redValue, greenValue);
		}
		
		return mainColor;
	}
}
