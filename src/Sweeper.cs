/*
 * Moves a bar back and forth at its place on the track: vertically between y = -7 and 7, or, for
 * even ObjectMovement variants, turned a quarter turn and moving sideways between x = -8 and 8.
 * Its speed is moveSpeed plus half the controller's scoreModifier, so it quickens as multipliers
 * are collected.
 */
using UnityEngine;

//Script for a walkway that moves back and forth across a platform or platforms
public class Sweeper : MonoBehaviour {

    //Direction on the track, Move speed
	public int dir = 1;
	public float moveSpeed = 12.0f;
    GameController gameController;
    ObjectMovement objectMovement;

	// Use this for initialization
	void Start () {
        gameController = GameObject.Find("__GameController").GetComponent<GameController>();
        objectMovement = this.gameObject.GetComponent<ObjectMovement>();
        // dir 2 starts horizontal motion. Odd variants keep the inspector's dir, which is 1 by
        // default.
        if(objectMovement.variant % 2 == 0)
        {
            dir = 2;
            transform.rotation = Quaternion.Euler(0, 0, 90);
            transform.localScale = new Vector3(.5f, 1.0f, 1.0f);
        }
	}
	
	// Update is called once per frame
	void Update () {
	    if(dir == 1)//up
        {
            // For example, a moveSpeed of 12 and a scoreModifier of 4 give 14 units per second.
            transform.Translate(Vector3.up * Time.deltaTime * ((moveSpeed) + (gameController.scoreModifier * 0.5f)), Space.World);
            if (transform.position.y >= 7)
            {
                // The checks run in order, so a flip to 0 here lets the down branch move the bar
                // back in this same frame.
                dir = 0;
            }
        }
        if(dir == 0)//down
        {
            transform.Translate(Vector3.up * Time.deltaTime * -((moveSpeed) + (gameController.scoreModifier * 0.5f)), Space.World);
            if (transform.position.y <= -7)
            {
                dir = 1;
            }
        }
        if(dir == 2)//right
        {
            transform.Translate(Vector3.right * Time.deltaTime * ((moveSpeed) + (gameController.scoreModifier * 0.5f)), Space.World);
            if (transform.position.x >= 8)
            {
                dir = 3;
            }
        }
        if (dir == 3)//left
        {
            transform.Translate(Vector3.right * Time.deltaTime * -((moveSpeed) + (gameController.scoreModifier * 0.5f)), Space.World);
            if (transform.position.x <= -8)
            {
                dir = 2;
            }
        }
	}
}
