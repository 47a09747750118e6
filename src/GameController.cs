/*
 * Runs the game loop and keeps the run state: score, multiplier, speed and the timed boost effect.
 * Update switches between three states: playing, the results screen after a game over, and waiting
 * for a streamed track to load. StartGame enters play or loading, ScoreUp is called by other
 * scripts to raise the multiplier, and EndGame saves scores through ScoreBoard. Other scripts find
 * this object by its name, and OnGUI draws the HUD and the end screens.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	ColorController colorController;
	ScoreBoard scoreBoard;
	public bool toggleGuides;
	public float highScore, currentScore, scoreModifier;
	public bool playing, gameOver;
	public float songMod = 1;
	public GameObject wallTexture;
	public bool newHighScore;
	public GUISkin basicSkin;
	public bool effectActive;
	public float effectTimer;
	public float minimumSpeed = 2, forwardSpeed = 2, maximumSpeed = 5; 
	public float multiplierSize = 14;
	public int gameTrack;
	public GameObject[] songs;
	public float lastCall = 1;
	public bool loading;
	public float currentWait, waitTime = 3;
	public int maxMultiplier = 0;
	public WWW www;
	public int overCondition = 0;

	// Use this for initialization
	
	void Awake () {
		// The same instance survives LoadLevel, so scripts in the newly loaded scenes can still
		// find it by name and keep reading its state.
		DontDestroyOnLoad (this);
	}
	
	void Start () {
		colorController = GameObject.Find("ColorController").GetComponent<ColorController>();
		scoreBoard = GameObject.Find ("ScoreBoard").GetComponent<ScoreBoard>();
		// Saved scores are loaded before any run starts.
		scoreBoard.LoadData ();
	}
	
	// Update is called once per frame
	void Update () {
		if (playing) {
			if (Input.GetButtonDown ("Fire1")) {
				toggleGuides = !toggleGuides;
			}
			// Score per second is the product of speed, multiplier and song factor, e.g. 2 × 3 × 1
			// = 6 points. With a multiplier of 0 the score does not grow.
			currentScore += forwardSpeed * Time.deltaTime * scoreModifier * songMod;
			
			if (Input.GetButtonDown ("Fire2")) {
				EndGame ("Quit");
			}
		
			// ScoreUp sets the multiplier font to 20, and here it shrinks by 1 per second back to
			// 14, which makes each increase pulse.
			if (multiplierSize > 14) {
				multiplierSize -= Time.deltaTime;
				multiplierSize = Mathf.Clamp (multiplierSize, 14, 20);
			}
			
			if (effectActive) {
				// Speed rises by 10 per second during the effect, so it goes from 2 to 5 in 0.3 s.
				// At multiplier 8 and above the color cycle also runs at full speed.
				forwardSpeed += Time.deltaTime * 10;
				forwardSpeed = Mathf.Clamp (forwardSpeed, minimumSpeed, maximumSpeed);
				if (scoreModifier >= 8) {
					colorController.colorSpeed = colorController.maxColorSpeed;
				}
			} else if (!effectActive) {
				if (forwardSpeed > minimumSpeed) {
					forwardSpeed -= Time.deltaTime * 10;
					forwardSpeed = Mathf.Clamp (forwardSpeed, minimumSpeed, maximumSpeed);
				}
				if (colorController.colorSpeed > colorController.minColorSpeed) {
					colorController.colorSpeed = colorController.minColorSpeed;
				}
			}
			
			// The timer counts down the seconds added by ScoreUp. When it runs out, the effect
			// ends and speed eases back toward the minimum.
			effectTimer -= Time.deltaTime;
			
			if (effectTimer <= 0) {
				effectActive = false;
				effectTimer = 0;
			}
		} else if (!playing && gameOver && !loading) {
			// On the results screen, Jump replays the same track.
			if (Input.GetButtonDown ("Jump")) {
				StartGame (gameTrack);
			}
			if (Input.GetButtonDown ("Fire2")) {
				EndGame ("Quit");
			}
		} else if (loading) {
			// Loading waits for the streamed clip to be playable and then waits waitTime more
			// seconds (3 by default). Only then are values reset, the play scene loaded and
			// playback started. Toggling loading clears it.
			if (audio.clip.isReadyToPlay) {
				currentWait += Time.deltaTime;
				if (currentWait >= waitTime) {
					InitializeValues ();
					Application.LoadLevel (2);
					audio.Play ();
					playing = true;
					loading = !loading;
				}
			} 
		}
	}
	
	/// <summary>
	/// source selects the ending. "Winner" saves a second time with the final argument true and
	/// sets overCondition so OnGUI shows the win text. "Quit" resets the run and loads scene 1.
	/// Other values end as a loss.
	/// </summary>
	public void EndGame (string source = "Loser") {
		playing = false;
		gameOver = true;
		scoreBoard.SaveData (gameTrack, currentScore, false);
		scoreBoard.LoadData ();
		
		if (source == "Winner") {
			scoreBoard.SaveData (gameTrack, currentScore, true);
			overCondition = 1;
		}
		
		if (source == "Quit") {
			InitializeValues ();
			Application.LoadLevel (1);
		}
		
		if (source != "Quit") {
			scoreBoard.SaveData (gameTrack, currentScore, false);
			scoreBoard.LoadData ();
		}
		
		
		gameObject.audio.Stop ();
		// www exists only for tracks above 0, because only StartGame's streaming branch creates
		// it.
		if (gameTrack != 0)
			www.Dispose ();
	}
	
	/// <summary>
	/// Resets the values for each run but leaves playing and loading for the caller to set.
	/// </summary>
	void InitializeValues () {
		colorController.InitializeColors ();
		forwardSpeed = minimumSpeed;
		gameOver = false;
		overCondition = 0;
		scoreModifier = 0;
		currentScore = 0;
		effectActive = false;
		effectTimer = 0;
		maxMultiplier = 0;
		newHighScore = false;
	}
	
	/// <summary>
	/// Track 0 is the bundled song: it loops and play begins at once. Higher tracks are streamed by
	/// the Song's name, do not loop, and start through the loading branch of Update.
	/// </summary>
	public void StartGame (int track = 0) {
		gameTrack = track;
		
		if (gameTrack > 0) {
			www = new WWW ("http://www.tracks.example/vertigo/music/" + songs[track].GetComponent<Song>().name + ".ogg");
			gameObject.audio.clip = www.GetAudioClip (false, true);
			loading = true;
			currentWait = 0;
			songMod = songs[track].GetComponent<Song>().songMod;
		}
		
		if (gameTrack == 0) {
			gameObject.audio.clip = songs[track].GetComponent<Song>().songFile;
			gameObject.audio.Play ();
			gameObject.audio.loop = true;
			InitializeValues ();
			Application.LoadLevel (2);
			playing = true;
			currentWait = 0;
		}
		
		if (gameTrack > 0)
			gameObject.audio.loop = false;
		
		// The track's stored high score is copied at each start for comparison during the run.
		highScore = songs[track].GetComponent<Song>().highScore;
	}
	
	/// <summary>
	/// Every fourth multiplier starts or extends the effect: going from 3 to 4 sets effectActive
	/// and adds 5 s. If the timer is still running, the time stacks.
	/// </summary>
	public void ScoreUp () {
		scoreModifier++;
		multiplierSize = 20;
		
		if (scoreModifier % 4 == 0) {
			effectActive = true;
			effectTimer += 5;
		}
	}
	
	/// <summary>
	/// Each text is drawn twice, first the outline and then the label on top, using one style that
	/// is changed between draws.
	/// </summary>
	void OnGUI () {
		
		GUI.skin = basicSkin;
		
		GUIStyle normalStyle = new GUIStyle();
		
		normalStyle.normal.textColor = Color.white;
		
		if (playing) {
			normalStyle.alignment = TextAnchor.UpperRight;	
			
			normalStyle.fontSize = (int)multiplierSize;
			Rect scoreModeRect = new Rect (Screen.width - 610, 55, 600, 20);
			TextController.OutlineText (scoreModeRect, "x"+scoreModifier.ToString (), normalStyle, 1f);
			GUI.Label (scoreModeRect, "x"+scoreModifier.ToString (), normalStyle);
			
			normalStyle.fontSize = 40;
			Rect scoreRect = new Rect (Screen.width - 610, 20, 600, 40);
			TextController.OutlineText (scoreRect, ((int)currentScore).ToString (), normalStyle, 1f);
			GUI.Label (scoreRect, ((int)currentScore).ToString (), normalStyle);
			
			// lastCall keeps the highest multiplier seen while playing.
			if (lastCall < scoreModifier)
				lastCall = scoreModifier;
		}
		
		if (!playing && gameOver && !loading) {
			normalStyle.alignment = TextAnchor.MiddleCenter;
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
			if (newHighScore) {
				normalStyle.fontSize = 20;
				Rect highScoreRect = new Rect (Screen.width/2-150, Screen.height/2+42, 300, 20);
				TextController.OutlineText (highScoreRect, "New High Score!!!", normalStyle, 1);
				// Only this label uses the cycling "Bullet" color. The color is set back to white
				// because the style is reused below.
				normalStyle.normal.textColor = colorController.ColorUpdate ("Bullet");
				GUI.Label (highScoreRect, "New High Score!!!", normalStyle);
				normalStyle.normal.textColor = Color.white;
			} 
			
			normalStyle.fontSize = 60;
			
			// overCondition is 0 after a loss or quit and 1 after EndGame("Winner").
			if (overCondition == 0) {
				Rect gameOverRect = new Rect (Screen.width/2-300, Screen.height/2-60, 600, 60);
				TextController.OutlineText (gameOverRect, "Game Over", normalStyle, 2);
				GUI.Label (gameOverRect, "Game Over", normalStyle);
					
				normalStyle.fontSize = 20;
				Rect playRect = new Rect (Screen.width/2-300, Screen.height/2+95, 600, 20);
				TextController.OutlineText (playRect, "Try not to run into things.", normalStyle, 1);
				GUI.Label (playRect, "Try not to run into things.", normalStyle);
			}
			
			if (overCondition == 1) {
				normalStyle.fontSize = 20;
				Rect trackInfoRect = new Rect (Screen.width/2-200, Screen.height/2-90, 400, 30);
				TextController.OutlineText (trackInfoRect, songs[gameTrack].GetComponent<Song>().songTitle + " by " + songs[gameTrack].GetComponent<Song>().songArtist, normalStyle, 1);
				GUI.Label (trackInfoRect, songs[gameTrack].GetComponent<Song>().songTitle + " by " + songs[gameTrack].GetComponent<Song>().songArtist, normalStyle);
				
				normalStyle.fontSize = 60;
				Rect winnerRect = new Rect (Screen.width/2-300, Screen.height/2-60, 600, 60);
				TextController.OutlineText (winnerRect, "A Winner Is You", normalStyle, 2);
				GUI.Label (winnerRect, "A Winner Is You", normalStyle);
					
				normalStyle.fontSize = 20;
				Rect playRect = new Rect (Screen.width/2-300, Screen.height/2+95, 600, 20);
				TextController.OutlineText (playRect, "You've completed this track. Try another!", normalStyle, 1);
				GUI.Label (playRect, "You've completed this track. Try another!", normalStyle);
			}
				
			normalStyle.alignment = TextAnchor.MiddleCenter;
			normalStyle.fontSize = 40;
			Rect scoreRect = new Rect (Screen.width/2-300, Screen.height/2, 600, 40);
			TextController.OutlineText (scoreRect, ((int)currentScore).ToString (), normalStyle, 2);
			GUI.Label (scoreRect, ((int)currentScore).ToString (), normalStyle);

			normalStyle.fontSize = 20;
			Rect levelScoreMultiplierRect = new Rect (Screen.width/2-300, Screen.height/2+70, 600, 20);
			TextController.OutlineText (levelScoreMultiplierRect, scoreModifier.ToString () + " / " + maxMultiplier.ToString () + " multipliers", normalStyle, 1);
			GUI.Label (levelScoreMultiplierRect, scoreModifier.ToString () + " / " + maxMultiplier.ToString () + " multipliers", normalStyle);
			
			normalStyle.fontSize = 14;
			Rect pressSpaceRect = new Rect (Screen.width/2-300, Screen.height/2+120, 600, 20);
			TextController.OutlineText (pressSpaceRect, "Press Space to try again or Escape to quit.", normalStyle, 1);
			GUI.Label (pressSpaceRect, "Press Space to try again or Escape to quit.", normalStyle);
		}
		
		// This screen needs gameOver as well, so a restart from the results screen shows Loading
		// until InitializeValues in Update clears gameOver.
		if (gameOver && loading) {
			normalStyle.fontSize = 90;
			normalStyle.alignment = TextAnchor.MiddleCenter;
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
			Rect loadingRect = new Rect (Screen.width/2-300, Screen.height/2-100, 600, 60);
			TextController.OutlineText (loadingRect, "Loading", normalStyle, 2);
			GUI.Label (loadingRect, "Loading", normalStyle);
				
		}
	}
}
