/*
 * Drives the game through Play's command strings, frame by frame, and checks what it draws and
 * what it stores. The areas covered are the start-up menu, the track list and its saved data,
 * endless runs, crashes and retries, craft movement, multipliers and boosts, guides, colour
 * cycling, obstacle motion and the noise probe. Each test opens with Play.Start or Play.Endless,
 * which delete the prefs file before the game starts. Positions and timers are checked against
 * arithmetic in steps of 1/60, and text against the label lines that the "screen" command returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void StartUpKeepsTheControllerAndLoadsTheMenu () {
		// Play.Start has deleted the prefs file, so the "0 / 0" checked at the end is what a track
		// shows with nothing saved.
		Play.Start ();
		Transform preview = GameObject.Find ("Preview").transform;
		Play.Run ("frames 1");
		// 60 − 24/60 ≈ 59.6: after the first frame the preview is expected one step of 24/60
		// nearer than z 60, and already turned about z.
		Assert.Equal (60 - 24 / 60f, preview.position.z, 4);
		Assert.NotEqual (0, preview.rotation.z);
		// Assert.True and Assert.False on a GameObject go through its conversion to bool, so they
		// check whether Find found an object; the preview's transform was taken before this frame.
		Assert.False (GameObject.Find ("Preview"));
		Assert.True (GameObject.Find ("StartScreen"));
		Assert.True (GameObject.Find ("ScoreBoard"));
		Assert.Equal ("0 / 0", Play.Find<Song> ("Blink").maxMultipliers);
	}

	[Fact]
	public void MenuOpensHowToPlayAndGoesBack () {
		Play.Start ();
		Play.Run ("frames 2");
		Assert.Contains ("button \"Endless\"", Play.Screen);
		Assert.Equal (8, Host.drawn.Count (d => d.text == "Endless" && d.color.Equals (Color.black)));
		Play.Run ("click 640 580; frames 2");
		Assert.Matches ("label \"Avoid obstacles[^\"]*\" at \\(384, 128,", Play.Screen);
		Assert.DoesNotContain ("\"Endless\"", Play.Screen);
		Play.Run ("click 192 644; frames 2");
		Assert.Contains ("button \"Endless\"", Play.Screen);
		Assert.DoesNotContain ("Avoid obstacles", Play.Screen);
	}

	[Fact]
	public void TrackAttackListsTheTracksClearsDataAndStartsARow () {
		Play.Start ();
		// These are set after Play.Start has cleared the prefs, so the list below shows exactly
		// these saved values for track 2.
		PlayerPrefs.SetInt ("highscore2", 4321);
		PlayerPrefs.SetString ("multipliers+2", "3 / 5");
		Play.Run ("frames 2; click 640 420; frames 2");
		string screen = Play.Screen;
		// Rows start at y 128, 60 pixels apart, with the artist 30 below the title: track 1 at
		// 128, track 2 at 188 and 218, track 3 at 248; x 348 is the name, 580 the length, 712 the
		// saved score and multipliers.
		Assert.Contains ("label \"Afterglow\" at (348, 128,", screen);
		Assert.Contains ("label \"3:10\" at (580, 128,", screen);
		Assert.Contains ("label \"Overdrive\" at (348, 188,", screen);
		Assert.Contains ("label \"by The Static\" at (348, 218,", screen);
		Assert.Contains ("label \"3:05\" at (580, 188,", screen);
		Assert.Contains ("label \"EX\" at (580, 218, 140, 20) RGBA(0.980, 0.200, 0.200", screen);
		Assert.Single (Regex.Matches (screen, "\"EX\""));
		// 4321 is drawn padded with zeros to ten digits.
		Assert.Contains ("label \"0000004321\" at (712, 188,", screen);
		Assert.Contains ("label \"3 / 5\" at (712, 218,", screen);
		Assert.Contains ("label \"0:12\" at (580, 248,", screen);
		// House Band is the Endless song's artist, as the back-wall test shows, and it is not in
		// the list.
		Assert.DoesNotContain ("\"House Band\"", screen);

		// (1000, 644) clears the saved data: the score leaves the list and highscore2 reads 0.
		Play.Run ("click 1000 644; frames 2");
		Assert.DoesNotContain ("0000004321", Play.Screen);
		Assert.Equal (0, PlayerPrefs.GetInt ("highscore2"));

		// y 273 is row three, 153 + 60·2, the same point Play.Track clicks for track 3.
		Play.Run ("click 640 273; frames 1");
		Assert.Equal (3, Play.Controller.gameTrack);
		Assert.True (Play.Controller.loading);
		Assert.Contains ("label \"Loading\"", Play.Screen);
	}

	[Fact]
	public void EndlessLoopsTheClipSpawnsAndScores () {
		GameController game = Play.Endless ();
		// An endless run plays the Endless song's own clip on loop.
		Assert.Same (Play.Find<Song> ("Endless").songFile, game.audio.clip);
		Assert.True (game.audio.loop && game.audio.isPlaying && game.playing);
		game.scoreModifier = 3;
		Play.Run ("frames 60");
		// With the modifier at 3, 60 frames must add 6 points to two decimals; the HUD shows the
		// integer score at (670, 20) and "x3" below it.
		Assert.Equal (6, game.currentScore, 2);
		Assert.Contains ("label \"x3\" at (670, 55,", Play.Screen);
		Assert.Contains ("label \"" + (int)game.currentScore + "\" at (670, 20,", Play.Screen);
		Play.Run ("frames 120");
		Assert.True (Play.Obstacles ().Count () >= 3);
	}

	[Fact]
	public void HittingAnObstacleEndsTheRunThenRetryAndQuit () {
		// Spawning is off, so the only obstacles are the blocks placed by hand.
		GameController game = Play.Endless (false);
		game.scoreModifier = 2;
		Play.Run ("frames 60");
		// A block at the origin is expected to hit the craft within one frame.
		Play.Spawn ("Block", Vector3.zero);
		Play.Run ("frames 1");
		string screen = Play.Screen;
		Assert.False (game.playing);
		Assert.Contains ("label \"Game Over\"", screen);
		Assert.Contains ("label \"" + (int)game.currentScore + "\" at (340, 360,", screen);
		// The modifier set above is shown against maxMultiplier 0, since no gate was passed; with
		// the prefs cleared the score is a new best.
		Assert.Contains ("label \"2 / 0 multipliers\"", screen);
		Assert.Contains ("label \"New High Score!!!\"", screen);

		// Jump on the Game Over screen retries with the modifier back at 0; that run's one frame
		// scores too little for a new best.
		Play.Run ("press Jump; frames 2");
		Assert.True (game.playing);
		Assert.Equal (0, game.scoreModifier);
		Play.Spawn ("Block", Vector3.zero);
		Play.Run ("frames 1");
		Assert.Contains ("label \"Game Over\"", Play.Screen);
		Assert.DoesNotContain ("New High Score", Play.Screen);

		// Fire2 leaves for the menu; (640, 500) is the Endless button that Play.Endless clicks,
		// and Fire2 leaves a running game too.
		Play.Run ("press Fire2; frames 2");
		Assert.True (GameObject.Find ("StartScreen"));
		Play.Run ("click 640 500; frames 2; press Fire2; frames 2");
		Assert.False (game.playing);
		Assert.True (GameObject.Find ("StartScreen"));
	}

	[Fact]
	public void TheCraftFliesWithinTheLimitsAndRollsInABoost () {
		GameController game = Play.Endless (false);
		Transform craft = GameObject.Find ("Player").transform;
		// x reaches 5 in 30 frames, and 30 more at that rate would pass 7; the four-place checks
		// at 7 and −5 expect the craft held at those limits.
		Play.Run ("axis Horizontal 1; frames 30");
		Assert.Equal (5, craft.position.x, 2);
		Play.Run ("frames 30");
		Assert.Equal (7, craft.position.x, 4);
		// Between the two Fire3 presses y covers only −2.5, half the distance x covered in the
		// same time.
		Play.Run ("axis Horizontal 0; axis Vertical -1; press Fire3; frames 30");
		Assert.Equal (-2.5f, craft.position.y, 2);
		Play.Run ("press Fire3; frames 30");
		Assert.Equal (-5, craft.position.y, 4);

		game.scoreModifier = 11;
		// Jump at modifier 11 starts the boost; after 60 frames the roll about z is 18·59/60 =
		// 17.7 degrees.
		Play.Run ("add DebugScript; frames 1; press Jump; frames 60");
		Assert.Equal (Quaternion.AngleAxis (18 * 59 / 60f, Vector3.forward).z, craft.rotation.z, 4);
		// 300 frames later the boost is over and the craft rests turned 90 degrees about z.
		Play.Run ("frames 300");
		Assert.False (game.effectActive);
		Assert.Equal (Quaternion.Euler (0, 0, 90).z, craft.rotation.z, 4);
	}

	[Fact]
	public void MultipliersBoostAndGatesScoreOnce () {
		GameController game = Play.Endless (false);
		ColorController colors = Play.Find<ColorController> ("ColorController");
		// Each Jump with DebugScript adds one to the modifier; the fourth press starts a boost
		// whose timer reads 5.
		Play.Run ("add DebugScript; frames 1");
		for (int i = 0; i < 3; i++)
			Play.Run ("press Jump; frames 1");
		Assert.Equal (3, game.scoreModifier);
		Assert.False (game.effectActive);
		Play.Run ("press Jump; frames 1");
		Assert.True (game.effectActive);
		Assert.Equal (5, game.effectTimer, 4);
		Play.Run ("frames 30");
		// During the boost the craft runs at maximumSpeed, the multiplier is 19.5 wide and the
		// colours cycle at minColorSpeed; after it, speed and size return to minimumSpeed and 14.
		Assert.Equal (game.maximumSpeed, game.forwardSpeed);
		Assert.Equal (19.5f, game.multiplierSize, 2);
		Assert.Equal (colors.minColorSpeed, colors.colorSpeed);
		for (int i = 0; i < 4; i++)
			Play.Run ("press Jump; frames 1");
		Play.Run ("frames 1");
		// 30 + 4 + 1 = 35 frames have passed since the timer read 5, so 10 − 35/60 ≈ 9.417 means
		// the four presses added 5 s between them.
		Assert.Equal (10 - 35 / 60f, game.effectTimer, 3);
		Assert.Equal (colors.maxColorSpeed, colors.colorSpeed);
		Play.Run ("frames 600");
		Assert.False (game.effectActive);
		Assert.Equal (game.minimumSpeed, game.forwardSpeed);
		Assert.Equal (14, game.multiplierSize);
		Assert.Equal (colors.minColorSpeed, colors.colorSpeed);

		// A gate at the craft adds one to the modifier and sets maxMultiplier to 1; moving it away
		// and back must not score it again.
		GameObject gate = Play.Spawn ("Gate", Vector3.zero);
		Play.Run ("frames 1");
		Assert.Equal (9, game.scoreModifier);
		Assert.Equal (1, game.maxMultiplier);
		gate.transform.position = new Vector3 (0, 0, 5);
		Play.Run ("frames 1");
		gate.transform.position = Vector3.zero;
		Play.Run ("frames 1");
		Assert.Equal (9, game.scoreModifier);
	}

	[Fact]
	public void GuidesShowOnFire1AndTurnGreenBeforeAGate () {
		Play.Endless (false);
		// The guide stays hidden until Fire1 toggles it; it is red with nothing ahead, green with
		// a gate 10 ahead, and red again once a block sits nearer at 5, whose own guide then
		// shows.
		Renderer guide = GameObject.Find ("Guide").renderer;
		Play.Run ("frames 1");
		Assert.False (guide.enabled);
		Play.Run ("press Fire1; frames 1");
		Assert.True (guide.enabled);
		Assert.Equal (Color.red, guide.material.color);
		Play.Spawn ("Gate", new Vector3 (0, 0, 10));
		Play.Run ("frames 2");
		Assert.Equal (Color.green, guide.material.color);
		GameObject block = Play.Spawn ("Block", new Vector3 (0, 0, 5));
		Play.Run ("frames 2");
		Assert.Equal (Color.red, guide.material.color);
		Assert.True (Play.Part (block, "Guide").renderer.enabled);
		Play.Run ("press Fire1; frames 1");
		Assert.False (guide.enabled);
	}

	[Fact]
	public void ColoursWalkTheHueInTheirChannelOrder () {
		Play.Start ();
		Play.Run ("frames 2");
		ColorController colors = Play.Find<ColorController> ("ColorController");
		colors.colorSpeed = 30;
		Play.Run ("frames 1");
		// Color.ToString prints three decimals, as the RGBA labels on screen show, so comparing
		// strings ignores tiny float error.
		Func<Color, string> rounded = c => c.ToString ();
		// After one frame at speed 30, the default, Enemy and Bullet channels sit at three
		// different points of the hue cycle; any other tag gets the default, and the light and
		// glow take the Enemy colour.
		Assert.Equal (rounded (new Color (1, 0, 0.5f)), rounded (colors.ColorUpdate ()));
		Assert.Equal (rounded (new Color (0, 0.5f, 1)), rounded (colors.ColorUpdate ("Enemy")));
		Assert.Equal (rounded (new Color (0.5f, 1, 0)), rounded (colors.ColorUpdate ("Bullet")));
		Assert.Equal (colors.ColorUpdate (), colors.ColorUpdate ("Other"));
		Assert.Equal (colors.ColorUpdate ("Enemy"), GameObject.Find ("Light").light.color);
		Assert.Equal (colors.ColorUpdate ("Enemy"), GameObject.Find ("Glow").renderer.sharedMaterial.color);

		colors.colorSpeed = 60;
		// At speed 60 each frame lands exactly on the next corner: magenta, blue, cyan, green,
		// yellow, red, then magenta again, six steps for the full cycle.
		foreach (Color step in new[] { new Color (1, 0, 1), new Color (0, 0, 1), new Color (0, 1, 1), new Color (0, 1, 0), new Color (1, 1, 0), new Color (1, 0, 0), new Color (1, 0, 1) }) {
			Play.Run ("frames 1");
			Assert.Equal (step, colors.ColorUpdate ());
		}
		// Starting a run resets the colour to red and the speed to minColorSpeed.
		Play.Run ("click 640 500; frames 1");
		Assert.Equal (Color.red, colors.ColorUpdate ());
		Assert.Equal (colors.minColorSpeed, colors.colorSpeed);
	}

	[Fact]
	public void ObstaclesMoveEachInTheirWay () {
		Play.Endless (false);
		GameObject block = Play.Spawn ("Block", new Vector3 (0, 0, 10));
		GameObject gone = Play.Spawn ("Block", new Vector3 (0, 0, -19.99f));
		GameObject across = Play.Spawn ("Bar", new Vector3 (0, 0, 20), 0);
		GameObject up = Play.Spawn ("Bar", new Vector3 (0, 0, 20), 1);
		GameObject fan = Play.Spawn ("Fan", new Vector3 (0, 0, 20));
		GameObject chaser = Play.Spawn ("Chaser", new Vector3 (2, 0, 20));
		RandomMovement far = Play.Spawn ("Chaser", new Vector3 (6, 0, 20)).GetComponent<RandomMovement> ();
		far.driftSpeed = 30;
		GameObject bouncy = Play.Spawn ("Bouncy", new Vector3 (0, 0, 20));
		GameObject[] drifters = Enumerable.Range (0, 4).Select (i => Play.Spawn ("Drifter", new Vector3 (0, 0, 20))).ToArray ();
		Play.Run ("frames 30");
		// A block moves 1 unit in 30 frames, z 10 to 9, and one placed at −19.99 is gone within
		// that time.
		Assert.Equal (9, block.transform.position.z, 3);
		Assert.False (gone);
		// Bar variant 0 lies across, turned 90 degrees, thinned to scale (.5, 1, 1) and moved to x
		// 6; variant 1 rises to y 6; the fan has turned 1 degree in either direction.
		Assert.Equal (Quaternion.Euler (0, 0, 90).z, across.transform.rotation.z, 4);
		Assert.Equal (new Vector3 (.5f, 1, 1), across.transform.localScale);
		Assert.Equal (6, across.transform.position.x, 3);
		Assert.Equal (6, up.transform.position.y, 3);
		Assert.Equal (Quaternion.AngleAxis (1, Vector3.forward).z, Math.Abs (fan.transform.rotation.z), 4);
		// The chaser that starts 2 off centre has moved to 1.5; the fast one has run to −7, with
		// its next goal at 7.
		Assert.Equal (1.5f, chaser.transform.position.x, 3);
		// At -7 the next goal, 10.5, is clamped inside the tunnel too.
		Assert.Equal (-7, far.transform.position.x, 1);
		Assert.Equal (7, far.goalX);
		Transform bouncer = Play.Part (bouncy, "Body").transform;
		Vector3 start = bouncer.position;
		Play.Run ("frames 30");
		Assert.NotEqual (start, bouncer.position);
		// The bouncer stays within 5 of the centre on both axes.
		Assert.InRange (Math.Max (Math.Abs (bouncer.position.x), Math.Abs (bouncer.position.y)), 0, 5);
		// It keeps bouncing instead of settling in one corner.
		Play.Run ("frames 120");
		Assert.NotEqual (new Vector2 (5, 5), new Vector2 (bouncer.position.x, bouncer.position.y));
		// The drifters leave y 0, and not all at the same height.
		Assert.NotEqual (0, drifters[0].transform.position.y);
		Assert.True (drifters.Select (d => d.transform.position.y).Distinct ().Count () > 1);

		// Play.Start restarts the game mid-test; 12 − 31·10/60 ≈ 6.833 is 31 steps of 10/60 to the
		// left from x 12.
		Play.Start ();
		Play.Run ("frames 2");
		Transform star = GameObject.Find ("Star").transform;
		Play.Run ("frames 30");
		Assert.Equal (12 - 31 * 10 / 60f, star.position.x, 3);
	}

	[Fact]
	public void TheBackWallScrollsAndNamesTheTrack () {
		Play.Endless (false);
		Play.Run ("frames 60");
		// After 60 frames the offset is −59/60 ≈ −0.983, 59 steps of 1/60.
		Assert.Equal (-59 / 60f, GameObject.Find ("BackWall").renderer.sharedMaterial.mainTextureOffset.y, 4);
		Assert.Equal ("Endless", Play.Find<TextMesh> ("Title").text);
		Assert.Equal ("by House Band", Play.Find<TextMesh> ("Artist").text);
	}

	[Fact]
	public void TheNoiseProbeLogsTheIndexFormula () {
		Play.Start ();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		// Output is captured only while the probe runs and is restored before asserting, so later
		// output goes back to the real console.
		Console.SetOut (log);
		Play.Run ("frames 2; add PerlinNoiseTest; frames 3");
		Console.SetOut (console);
		float i = 0;
		string expected = "";
		// The probe is expected to log (int)(PerlinNoise(i, 0)·10) − 1 on each of its three
		// frames, with i at 0, 0.1 and 0.2.
		for (int frame = 0; frame < 3; frame++, i += .1f)
			expected += ((int)(Mathf.PerlinNoise (i, 0) * 10) - 1) + Environment.NewLine;
		Assert.Equal (expected, log.ToString ());
	}
}
