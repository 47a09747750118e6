/*
 * Calls ScoreBoard.SaveData directly. A score above the game's high score is saved truncated, with
 * its multiplier ratio and finished and perfected flags; one below the high score saves nothing.
 */
using UnityEngine;
using Xunit;

public class RuleTests {
	[Fact]
	public void OnlyABetterScoreSavesWithItsFinishedAndPerfectedFlags () {
		Play.Start ();
		Play.Run ("frames 2");
		GameController game = Play.Controller;
		ScoreBoard board = Play.Find<ScoreBoard> ("ScoreBoard");
		game.scoreModifier = game.maxMultiplier = 2;
		// 150.7 is stored as 150; perfected is set at 2 / 2 but not at 2 / 3, and a call without
		// the third argument leaves finished unset.
		board.SaveData (1, 150.7f, true);
		Assert.True (game.newHighScore);
		Assert.Equal (150, PlayerPrefs.GetInt ("highscore1"));
		Assert.Equal ("2 / 2", PlayerPrefs.GetString ("multipliers+1", ""));
		Assert.Equal ("true", PlayerPrefs.GetString ("finished1", ""));
		Assert.Equal ("true", PlayerPrefs.GetString ("perfected1", ""));

		game.maxMultiplier = 3;
		board.SaveData (2, 90, true);
		Assert.Equal ("true", PlayerPrefs.GetString ("finished2", ""));
		Assert.Equal ("", PlayerPrefs.GetString ("perfected2", ""));
		board.SaveData (4, 90);
		Assert.Equal ("", PlayerPrefs.GetString ("finished4", ""));

		game.highScore = 200;
		game.newHighScore = false;
		board.SaveData (3, 150, true);
		Assert.False (game.newHighScore);
		Assert.Equal (0, PlayerPrefs.GetInt ("highscore3"));
		Assert.Equal ("", PlayerPrefs.GetString ("finished3", ""));
	}
}
