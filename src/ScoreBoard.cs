using UnityEngine;

public class ScoreBoard : MonoBehaviour {

	public GameController gameController;

	// Use this for initialization
	void Start () {
	}

    //Only save scoreValue if it's higher than current high score
    //When the track was finished, also mark it finished, and perfected if every multiplier was reached
    public void SaveData(int i, float scoreValue, bool finish = false)
    {
        // The whole save is gated on beating the stored high score, so a finish or a full
        // multiplier run with a lower score records nothing, not even the finished flag.
        if(scoreValue > gameController.highScore)//new high score
        {
            gameController.newHighScore = true;
            string highScoreSave = "highscore" + i.ToString();
            // The key carries a plus sign, unlike the other keys; LoadData reads the same
            // spelling, so both must change together.
            string multiplierSave = "multipliers+" + i.ToString();
            PlayerPrefs.SetInt(highScoreSave, (int)scoreValue);
            // Stored as display text such as "3 / 5", which is read back verbatim into
            // Song.maxMultipliers.
            PlayerPrefs.SetString(multiplierSave, gameController.scoreModifier.ToString() + " / " + gameController.maxMultiplier.ToString());
            if(finish)//finish
            {
                string finishedSave = "finished" + i.ToString();
                PlayerPrefs.SetString(finishedSave, "true");
                if(gameController.scoreModifier == gameController.maxMultiplier)
                {
                    string perfectedSave = "perfected" + i.ToString();
                    PlayerPrefs.SetString(perfectedSave, "true");
                }
            }
        }
    }

    //Distributing high scores and statuses to the various songs after loading from playerprefs
    public void LoadData()
    {
        // Save slots follow array order in songs, so reordering that array moves every saved score
        // to another track.
        int i = 0;

        foreach (GameObject song in gameController.songs)
        {
            string highScoreSave = "highscore" + i.ToString();
            string multiplierSave = "multipliers+" + i.ToString();
            // A missing key returns 0, which is what ClearData relies on to reset the displayed
            // scores.
            song.GetComponent<Song>().highScore = PlayerPrefs.GetInt(highScoreSave);
            song.GetComponent<Song>().maxMultipliers = PlayerPrefs.GetString(multiplierSave, "0 / 0");
            i++;
        }
        
    }

    //Clearing all saved data and refreshing local variables with none of the saved data.
    public void ClearData()
    {
        // DeleteAll wipes every PlayerPrefs key of the game, not just the ones written here.
        PlayerPrefs.DeleteAll();
        LoadData();
    }
}
