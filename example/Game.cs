/*
 * Builds the game's three scenes in code and drives them from the console: each typed line goes to
 * Command, which either advances the Host by whole frames, queues input for the next frame, adds a
 * script, or reports what the last frame drew and which objects are live. Start resets the Host,
 * registers Preload, Menu and Play as scenes 0 to 2 and builds scene 0. The builders share the
 * Child, Obstacle, Guide, Wall and Colours helpers and one GUISkin handed to every GUI script.
 * Obstacles are built once and then taken out of the frame loop as prefabs for the spawner.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

// Does Unity's part: builds in code what the three scenes hold, runs the frames, takes typed commands.
public static class Game {
	const string Help = "commands: frames N | press Jump|Fire1|Fire2|Fire3 | axis Horizontal|Vertical VALUE | click X Y | screen | objects | add DebugScript|PerlinNoiseTest | help\n";
	/// <summary>
	/// One skin object is shared, so every script given a basicSkin holds the same reference.
	/// </summary>
	static GUISkin skin = new GUISkin ();

	/// <summary>
	/// Reads until standard input ends, when ReadLine gives null; most replies are empty, so only
	/// screen, objects, an unknown script or help print anything.
	/// </summary>
	static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.Write (Command (line));
	}

	/// <summary>
	/// Reset has to come first: it clears scenes, so registering before it would leave Load(0) with
	/// no builder; it also empties live and makes the preferences be read from the file again.
	/// </summary>
	public static void Start () {
		Host.Reset ();
		Host.scenes[0] = Preload;
		Host.scenes[1] = Menu;
		Host.scenes[2] = Play;
		Host.Load (0);
	}

	public static string Command (string line) {
		// Empty entries are dropped, so repeated spaces do no harm; a blank line gives no words
		// and falls through to Help, as any unknown command does.
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		// Every frame advances a fixed 1/60 s of game time however long the host takes; frames 3
		// runs three, and 0 or a negative count runs none.
		case "frames":
			// Each frame also lets a little real time pass, so a streamed track can arrive.
			for (int i = int.Parse (w[1]); i > 0; i--) {
				Host.Frame (1 / 60f);
				Thread.Sleep (1);
			}
			return "";
		// GetButtonDown sees the button only during the next frame, so a press needs at least
		// frames 1 to take effect.
		case "press":
			Host.Press (w[1]);
			return "";
		// The value stays until set again, so axis Horizontal 0.5 holds for every later frame, and
		// axis Horizontal 0 releases it.
		case "axis":
			Host.Axis (w[1], Number (w[2]));
			return "";
		// Only the next frame's OnGUI sees the click, and the first button whose rect holds it
		// takes it.
		case "click":
			Host.Click (Number (w[1]), Number (w[2]));
			return "";
		// Rects already include any enclosing group offsets; the filter is exact, so a label is
		// dropped only when its colour is black with alpha 1.
		case "screen":
			// The black outline copies are left out.
			return string.Concat (Host.drawn.Where (d => d.kind != "label" || !d.color.Equals (Color.black))
				.Select (d => d.kind + " \"" + d.text + "\" at " + d.rect + " " + d.color + "\n"));
		// Lists live objects, children included, in creation order; prefabs are absent because
		// Host.Prefab took them out of live.
		case "objects":
			return string.Concat (Host.live.Select (g => g.name + " " + g.transform.position + (g.tag == "Untagged" ? "" : " " + g.tag) + Looks (g) + "\n"));
		// The name must be a type's full name in the assembly that holds GameController; the
		// script wakes at once and starts in the next frame.
		case "add":
			Type type = typeof (GameController).Assembly.GetType (w[1]);
			if (type == null)
				return "no script " + w[1] + "\n";
			new GameObject (w[1]).AddComponent (type);
			return "";
		}
		return Help;
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same where the locale writes a decimal comma.
	/// </summary>
	static float Number (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Only one look is reported, tried as renderer, then light, then text mesh; the engine's bool
	/// test treats a missing or destroyed component as absent.
	/// </summary>
	static string Looks (GameObject g) {
		if (g.renderer)
			return " material " + g.renderer.sharedMaterial.color + (g.renderer.enabled ? "" : " hidden");
		if (g.light)
			return " light " + g.light.color;
		TextMesh text = g.GetComponent<TextMesh> ();
		return text ? " text \"" + text.text + "\"" : "";
	}

	// Scene 0: the persistent controller with its songs, colours and scores; the title preview.
	static void Preload () {
		GameObject controller = new GameObject ("__GameController");
		// AddComponent wakes each script at once, so the AudioSource already exists when
		// GameController's Awake runs.
		controller.AddComponent<AudioSource> ();
		GameController game = controller.AddComponent<GameController> ();
		game.basicSkin = skin;
		game.songs = new[] {
			Song (controller, "Endless", "Endless", "House Band", 600, 0, 1),
			Song (controller, "Afterglow", "Afterglow", "Kim Lane", 190.5f, 0.37f, 1),
			Song (controller, "Overdrive", "Overdrive", "The Static", 185.7f, 0.71f, 1.5f),
			Song (controller, "Blink", "Blink", "Ola Brandt", 12, 0.13f, 1)
		};
		// Only the first song gets a clip here; the other three are built with none.
		game.songs[0].GetComponent<Song> ().songFile = new AudioClip { name = "Endless" };
		// These children survive a level load exactly when the controller root does, because
		// Host.Load judges only roots and kills a root's children with it.
		Child (controller, "ColorController", Vector3.zero, new Vector3 (1, 1, 1)).AddComponent<ColorController> ();
		Child (controller, "ScoreBoard", Vector3.zero, new Vector3 (1, 1, 1)).AddComponent<ScoreBoard> ().gameController = game;

		GameObject preview = new GameObject ("Preview");
		preview.transform.position = new Vector3 (0, 0, 60);
		preview.AddComponent<Preview> ().basicSkin = skin;
		preview.AddComponent<Spinning> ().preload = true;
		new GameObject ("Preload").AddComponent<Preload> ();
	}

	static GameObject Song (GameObject controller, string name, string title, string artist, float length, float hash, float mod) {
		Song song = Child (controller, name, Vector3.zero, new Vector3 (1, 1, 1)).AddComponent<Song> ();
		song.songTitle = title;
		song.songArtist = artist;
		song.songLength = length;
		song.songHash = hash;
		song.songMod = mod;
		return song.gameObject;
	}

	// Scene 1: the menu, a coloured light and backdrop, and a starfield.
	static void Menu () {
		new GameObject ("StartScreen").AddComponent<StartScreen> ().basicSkin = skin;
		Colours ("Enemy");
		GameObject starfield = new GameObject ("Starfield");
		starfield.transform.position = new Vector3 (0, 0, 40);
		// The angles run from 0 to 5 radians, about 286 degrees, so the stars do not close a ring;
		// star 1 sits near (6.5, 10.1, 40).
		for (int i = 0; i < 6; i++)
			Child (starfield, "Star", new Vector3 (12 * (float)Math.Cos (i), 12 * (float)Math.Sin (i), 40), new Vector3 (1, 1, 1)).AddComponent<StarMovement> ();
	}

	static void Colours (string type) {
		new GameObject ("Light").AddComponent<Light> ().gameObject.AddComponent<LightColor> ().myType = type;
		GameObject glow = new GameObject ("Glow");
		glow.AddComponent<MeshRenderer> ();
		glow.AddComponent<ChangeColor> ().myType = type;
	}

	// Scene 2: the craft, the spawner and its prefabs, the WinBox, the back wall and the tunnel.
	static void Play () {
		GameObject player = new GameObject ("Player") { tag = "Player" };
		player.AddComponent<Collider> ();
		player.AddComponent<Movement> ();
		Guide (player, true);

		GameObject spawner = new GameObject ("ObjectSpawner");
		spawner.transform.position = new Vector3 (0, 0, 30);
		spawner.AddComponent<ObjectSpawner> ().spawnObjects = new[] {
			Obstacle ("Block", "Default", new Vector3 (3, 3, 1)),
			Obstacle ("Chaser", "Enemy", new Vector3 (2, 2, 1), typeof (RandomMovement)),
			Obstacle ("Pellet", "Small", new Vector3 (1, 1, 1)),
			Obstacle ("Bar", "LockY", new Vector3 (16, 1, 1), typeof (Sweeper)),
			Obstacle ("Gate", "Score", new Vector3 (3, 3, 0.5f)),
			Obstacle ("Fan", "Animated", new Vector3 (12, 1, 1), typeof (Spinning)),
			Obstacle ("Drifter", "Default", new Vector3 (2, 2, 1), typeof (DriftMovement)),
			Obstacle ("Bouncy", "Default", new Vector3 (2, 2, 1))
		};

		GameObject winBox = new GameObject ("WinBox");
		winBox.transform.localScale = new Vector3 (30, 30, 1);
		winBox.AddComponent<Collider> ();
		winBox.AddComponent<ObjectMovement> ().gameEnd = true;
		winBox.AddComponent<WinBox> ();

		GameObject wall = new GameObject ("BackWall");
		wall.transform.position = new Vector3 (0, 0, 100);
		wall.AddComponent<MeshRenderer> ();
		wall.AddComponent<WallScroll> ();
		// The children get world position (0, ±2, 100), the wall's own z, so their local positions
		// are (0, ±2, 0).
		Child (wall, "Title", new Vector3 (0, 2, 100), new Vector3 (1, 1, 1)).AddComponent<TextMesh> ().gameObject.AddComponent<TextObject> ();
		Child (wall, "Artist", new Vector3 (0, -2, 100), new Vector3 (1, 1, 1)).AddComponent<TextMesh> ().gameObject.AddComponent<TextObject> ().artist = true;

		// The walls are bare colliders with no renderer and no parent, so each one is its own
		// root.
		Wall ("WallLeft", new Vector3 (-10, 0, 50), new Vector3 (2, 20, 200));
		Wall ("WallRight", new Vector3 (10, 0, 50), new Vector3 (2, 20, 200));
		Wall ("Ceiling", new Vector3 (0, 9, 50), new Vector3 (20, 2, 200));
		Wall ("Floor", new Vector3 (0, -9, 50), new Vector3 (20, 2, 200));
		Colours ("Default");
	}

	// A prefab: a root that travels, a body that is hit (or, for the Gate, scores) and a guide.
	static GameObject Obstacle (string name, string tag, Vector3 size, params Type[] scripts) {
		// Child copies no tag, so the body is tagged separately below.
		GameObject root = new GameObject (name) { tag = tag };
		root.AddComponent<ObjectMovement> ();
		foreach (Type script in scripts)
			root.AddComponent (script);
		// The root has unit scale, so the body's local scale equals size.
		GameObject body = Child (root, "Body", root.transform.position, size);
		body.tag = tag;
		body.AddComponent<Collider> ();
		// Only the Gate carries the Score tag, so only its body gets ScoringArea; every other body
		// gets GameoverOnHit.
		if (tag == "Score") {
			body.AddComponent<ScoringArea> ();
		} else {
			body.AddComponent<GameoverOnHit> ();
		}
		// Among these prefabs only the Fan is given Spinning.
		if (root.GetComponent<Spinning> ())
			root.GetComponent<Spinning> ().flippable = true;
		if (name == "Bouncy") {
			Bouncer bouncer = body.AddComponent<Bouncer> ();
			bouncer.speed = 6;
		}
		Guide (root, false);
		// This must come last: Prefab unlinks the root and the children it has at that moment from
		// live, so a part added afterwards would stay in the frame loop.
		Host.Prefab (root);
		return root;
	}

	static void Guide (GameObject parent, bool player) {
		GameObject guide = Child (parent, "Guide", parent.transform.position, new Vector3 (1, 1, 1));
		guide.AddComponent<MeshRenderer> ();
		guide.AddComponent<Guides> ().playerGuide = player;
	}

	static void Wall (string name, Vector3 position, Vector3 size) {
		GameObject wall = new GameObject (name);
		wall.transform.position = position;
		wall.transform.localScale = size;
		wall.AddComponent<Collider> ();
	}

	/// <summary>
	/// Position is set before parenting and kept by the parent setter, so it is a world position,
	/// while scale is set afterwards and is local; under the starfield at (0, 0, 40), a star given
	/// (12, 0, 40) gets local position (12, 0, 0).
	/// </summary>
	static GameObject Child (GameObject parent, string name, Vector3 position, Vector3 scale) {
		GameObject child = new GameObject (name);
		child.transform.position = position;
		child.transform.parent = parent.transform;
		child.transform.localScale = scale;
		return child;
	}
}
