/*
 * Plays streamed tracks from the in-process tracks server through Play.Track. It covers the first
 * three seconds of spawns, winning a track, a track the server lacks, and saved scores across a
 * restart. Spawns records each obstacle once, by name and first position, so that two runs can be
 * compared as strings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests {
	// The name and place of each obstacle as the spawner makes it, over three seconds of a track.
	static string Spawns (int track) {
		Play.Track (track);
		HashSet<GameObject> seen = new HashSet<GameObject> ();
		string spawns = "";
		for (int i = 0; i < 180; i++) {
			Play.Run ("frames 1");
			// seen.Add returns false for an obstacle already recorded, so each one is logged at
			// the frame it first appears.
			foreach (GameObject g in Play.Obstacles ().Where (seen.Add))
				spawns += g.name + g.transform.position + " ";
		}
		return spawns;
	}

	[Fact]
	public void ATrackStreamsSpawnsByItsNoiseAndIsWon () {
		string afterglow = Spawns (1);
		// The noise spreads the gates across the tunnel, not only over its left side.
		Assert.Contains (Play.Obstacles (), g => g.tag == "Score" && g.transform.position.x > 2);
		Assert.EndsWith ("/Afterglow.ogg", Play.Controller.www.url);
		Assert.False (Play.Controller.audio.loop);
		Assert.True (Play.Controller.audio.isPlaying);
		// The same track gives the same spawns again and another track gives different ones;
		// songMod is read after track 2 has loaded.
		Assert.Equal (afterglow, Spawns (1));
		Assert.NotEqual (afterglow, Spawns (2));
		Assert.Equal (1.5f, Play.Controller.songMod);

		GameController game = Play.Track (3);
		// One Jump with DebugScript gives one multiplier; up to 900 frames, 15 s, are allowed for
		// the 12 s track to end.
		Play.Run ("add DebugScript; frames 1; press Jump; frames 1");
		for (int i = 0; i < 900 && game.playing; i++)
			Play.Run ("frames 1");
		Assert.Contains ("label \"A Winner Is You\"", Play.Screen);
		Assert.Contains ("label \"Blink by Ola Brandt\"", Play.Screen);
		Assert.InRange (game.currentScore, 20, 24);
		Assert.Equal ("true", PlayerPrefs.GetString ("finished3", ""));
		// Nothing spawned in the last 10 s of the 12 s track: all that came in the first 2 s is near.
		Assert.DoesNotContain (Play.Obstacles (), g => g.transform.position.z > 12);
	}

	[Fact]
	public void ATrackThatTheServerLacksStaysOnLoading () {
		Play.Start ();
		GameObject.Find ("Afterglow").name = "Missing";
		// With the Afterglow object renamed, the game is still loading 300 frames after track 1 is
		// clicked.
		Play.Run ("frames 2; click 640 420; frames 2; click 640 153; frames 300");
		Assert.True (Play.Controller.loading);
		Assert.Contains ("label \"Loading\"", Play.Screen);
	}

	[Fact]
	public void ABetterScoreIsListedAfterARestartAndALowerOneSavesNothing () {
		Play.Track (3);
		Play.Run ("add DebugScript; frames 1; press Jump; frames 60");
		Play.Spawn ("Block", Vector3.zero);
		Play.Run ("frames 1");
		Assert.Contains ("label \"Game Over\"", Play.Screen);
		int score = PlayerPrefs.GetInt ("highscore3");
		Assert.True (score > 0);

		// Game.Start restarts without Play.Start's deletion of the prefs file, so the saved score
		// must survive and show in row three at y 248, with its multipliers at 278.
		Game.Start ();
		Play.Run ("frames 2; click 640 420; frames 2");
		string row = "label \"" + Play.Find<StartScreen> ("StartScreen").LeadingZeros (score) + "\" at (712, 248,";
		Assert.Contains (row, Play.Screen);
		Assert.StartsWith ("1 / ", PlayerPrefs.GetString ("multipliers+3", ""));
		Assert.Contains ("label \"" + PlayerPrefs.GetString ("multipliers+3", "") + "\" at (712, 278,", Play.Screen);

		// A second run ended at once scores lower and leaves highscore3 and the listed row
		// unchanged.
		Play.Run ("click 640 273; frames 1");
		Play.Load ();
		Play.Spawn ("Block", Vector3.zero);
		Play.Run ("frames 1; press Fire2; frames 2; click 640 420; frames 2");
		Assert.Equal (score, PlayerPrefs.GetInt ("highscore3"));
		Assert.Contains (row, Play.Screen);
	}
}
