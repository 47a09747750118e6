using UnityEngine;

//Script for objects that add to the score on the player passing through.
public class ScoringArea : MonoBehaviour {

    public GameController gameController;
    bool playerEntered;

	// Use this for initialization
	void Start () {
        gameController = GameObject.Find("__GameController").GetComponent<GameController>();
        // Every gate adds one to the level's total as it starts, so the total is only complete
        // once all gates in the level have run Start.
        gameController.maxMultiplier++;//calculate max multipliers per song
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnTriggerEnter(Collider col)
    {
        // The flag makes each gate score once even if the player's collider re-enters it.
        if(col.tag == "Player" && !playerEntered)
        {
            playerEntered = true;
            gameController.ScoreUp();
        }
    }
}
