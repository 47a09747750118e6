using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as example/ builds it and drives it with example/'s commands.
static class Play {
	// The tracks server stand-in runs in this process; the game reaches it as its proxy.
	static Play () {
		Environment.SetEnvironmentVariable ("http_proxy", TracksServer.Start ("0").Urls.First ());
	}

	public static void Start () {
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt");
		File.Delete (PlayerPrefs.path);
		Game.Start ();
	}

	// From the menu into an endless run; without spawning, nothing flies in unasked.
	public static GameController Endless (bool spawning = true) {
		Start ();
		Run ("frames 2; click 640 500; frames 1");
		Find<ObjectSpawner> ("ObjectSpawner").enabled = spawning;
		return Controller;
	}

	// From the menu into a streamed track, through Loading, until it plays.
	public static GameController Track (int track) {
		Start ();
		Run ("frames 2; click 640 420; frames 2; click 640 " + (153 + 60 * (track - 1)) + "; frames 1");
		return Load ();
	}

	public static GameController Load () {
		Assert.Contains ("label \"Loading\"", Screen);
		for (int i = 0; i < 3000 && Controller.loading; i++)
			Run ("frames 1");
		Assert.True (Controller.playing);
		return Controller;
	}

	public static void Run (string commands) {
		foreach (string command in commands.Split (';'))
			Game.Command (command);
	}

	public static string Screen { get { return Game.Command ("screen"); } }
	public static GameController Controller { get { return Find<GameController> ("__GameController"); } }

	public static T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	// A copy of one of the spawner's prefabs, as the spawner makes it.
	public static GameObject Spawn (string prefab, Vector3 position, int variant = 1) {
		GameObject original = Find<ObjectSpawner> ("ObjectSpawner").spawnObjects.First (p => p.name == prefab);
		GameObject copy = (GameObject)UnityEngine.Object.Instantiate (original, position, Quaternion.identity);
		copy.GetComponent<ObjectMovement> ().variant = variant;
		return copy;
	}

	// The spawned obstacles that travel down the tunnel.
	public static IEnumerable<GameObject> Obstacles () {
		return Host.live.Where (g => g.GetComponent<ObjectMovement> () && g.name != "WinBox").ToList ();
	}

	public static GameObject Part (GameObject whole, string name) {
		return Host.live.First (g => g.name == name && g.transform.parent == whole.transform);
	}
}
