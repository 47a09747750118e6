using UnityEngine;

//Little script for setting text on the backwall, not even sure why this is its own function.
public class TextObject : MonoBehaviour {

    public GameController gameController;
    public bool artist;

	// Use this for initialization
	void Start () {
        gameController = GameObject.Find("__GameController").GetComponent<GameController>();
        // Needs gameTrack to be a valid index into songs before this object starts.
        Song song = gameController.songs[gameController.gameTrack].GetComponent<Song>();
        gameObject.GetComponent<TextMesh>().text = song.songTitle;
        if (artist)
        {
            // Artist objects overwrite the title set just above.
            gameObject.GetComponent<TextMesh>().text = "by " + song.songArtist;
        }
	}
}
