using UnityEngine;

//Script for items that spin vertically.
public class Spinning : MonoBehaviour {

	public float rotateSpeed = 2;//positive is counterclockwise, negative clockwise
    public bool flippable;//randomly creates variations in direction if true
    public bool preload;//only used for animation demo
    GameController gameController;

	// Use this for initialization
	void Start () {
        if (!preload)
        {
            gameController = GameObject.Find("__GameController").GetComponent<GameController>();
        }
        if (flippable)
        {
            // The integer overload excludes the upper bound, so this yields only -1 or 0; 0 is
            // mapped to 1, giving an even split between directions.
            int flip = Random.Range(-1, 1);
            if (flip == 0)
            {
                flip = 1;
            }
            rotateSpeed = rotateSpeed * flip;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Without a controller, as in the preloaded demo, the spin is the plain rotateSpeed.
        if (gameController)//check to make sure gamecontroller is there
        {
            if (rotateSpeed > 0)
            {
                // The bonus grows the magnitude in the current direction, so a positive speed of 2
                // at multiplier 4 spins at 4 degrees per second.
                transform.Rotate(Vector3.forward * (rotateSpeed + (gameController.scoreModifier * 0.5f)) * Time.deltaTime);//multiplier makes translation faster
            }
            if (rotateSpeed < 0)
            {
                transform.Rotate(Vector3.forward * (rotateSpeed - (gameController.scoreModifier * 0.5f)) * Time.deltaTime);
            }
        }
        else
        {
            // rotateSpeed is in degrees per second, being multiplied by deltaTime.
            transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime);
        }
	}
}
