using UnityEngine;

//Script for triggering gamewin
public class WinBox : MonoBehaviour {

	public GameController gameController;

	void Start () {
        gameController = GameObject.Find("__GameController").GetComponent<GameController>();
        //posisions on end of track
        transform.position = new Vector3(0, 0, gameController.songs[gameController.gameTrack].GetComponent<Song>().songLength * gameController.minimumSpeed * gameController.songMod);
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (gameController.gameTrack > 0)
        {//endless mode (track 0) never ends here
            if (col.gameObject.tag == "Player")
            {
                // Disabling the player's collider first stops further triggers from firing once
                // the win is declared.
                col.enabled = false;
                gameController.EndGame("Winner");
                Destroy(gameObject);//and kill the object.
            }
        }
    }
}
