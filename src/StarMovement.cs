using UnityEngine;

//Script for the starfield background.
public class StarMovement : MonoBehaviour {

	public float speed = 10;
    public int dir = 1 ;
    public Vector3 originalPosition;
    public Vector3 parentPosition;
    public float pauseTime;
    Transform parentObject;

	// Use this for initialization
	void Start () {
        originalPosition = transform.localPosition;
        parentPosition = transform.root.localPosition;
        parentObject = transform.root;
	}
	
	// Update is called once per frame
	void Update () {
	    // Both targets follow the root's current depth each frame, so the star moves only across
	    // the plane while the root travels in z.
	    originalPosition.z = parentObject.position.z;
        parentPosition = new Vector3(0, 0, parentObject.position.z);
        //original position is beginning placement, parent is the centre line at the parent's depth
        //dir 1 towards, dir 0 from, pause time allows for a short spell before moving again.
        pauseTime -= Time.deltaTime;
        if (dir == 1 && pauseTime <= 0)//towards parent
        {
            transform.position = Vector3.MoveTowards(transform.position, parentPosition, speed * Time.deltaTime);
        }
        // The thresholds of 2 and 0.5 must be reachable by MoveTowards, or dir would never flip
        // and the star would stall.
        if (Vector3.Distance(transform.position, parentPosition) < 2 && dir == 1)//set to move back
        {
            dir = 0;
            pauseTime = 0.9f;
        }
        if (dir == 0 && pauseTime <= 0)//from parent
        {
            transform.position = Vector3.MoveTowards(transform.position, originalPosition, speed * Time.deltaTime);
        }
        if (Vector3.Distance(transform.position, originalPosition) < 0.5f && dir == 0)//set to move towards
        {
            dir = 1;
            pauseTime = 0.9f;
        }
	}
}
