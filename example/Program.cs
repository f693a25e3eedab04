// The Unity editor's part: the five scenes of the build, made in code, and the player's commands from standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using n_level_handelling;

/// <summary>
/// Builds the scenes and runs text commands; Do takes the same lines whether they come from
/// standard input or straight from a caller.
/// </summary>
public static class Program {

	/// <summary>
	/// The list index is the build index: 0 splash, 1 menu, 2 and 3 the same play scene, 4 level
	/// end. LoadLevel only marks scene 0 as next, and it is built on the first frame of the next
	/// wait.
	/// </summary>
	static Program () {
		Engine.scenes.Add (() => new GameObject ("splash").AddComponent<SplashScript> ());
		Engine.scenes.Add (() => new GameObject ("menu").AddComponent<mainUI> ());
		Engine.scenes.Add (game);
		Engine.scenes.Add (game);
		Engine.scenes.Add (end);
		Application.LoadLevel (0);
	}
	static void Main () {
		string line;
		while ((line = Console.ReadLine ()) != null) Do (line);
	}
	public static void Do (string line) {
		// Words are split on single spaces; an unknown first word does nothing, and a missing or
		// non-numeric argument throws.
		string[] w = line.Split (' ');
		switch (w [0]) {
		case "set": PlayerPrefs.SetInt (w [1], int.Parse (w [2])); break;
		case "get": Console.WriteLine (w [1] + " " + PlayerPrefs.GetInt (w [1])); break;
		case "load": Application.LoadLevel (int.Parse (w [1])); break;
		case "wait": Engine.Run (float.Parse (w [1])); break;
		// Only lowers the level's counter; no soldier object is touched.
		case "kill": level_handelling.totSoldiers -= int.Parse (w [1]); break;
		case "click":
			// The list is copied first, since a handler that creates a GameObject adds to
			// Engine.objects while it is being enumerated.
			foreach (GameObject o in Engine.objects.ToArray ()) {
				if (o.activeSelf) o.SendMessage (w [1]);
			}
			break;
		case "enter":
			// With an argument, everything after "enter " (six characters) is the object's name,
			// so names with spaces work; with none, the player's collider is used.
			Collider other = GameObject.Find (w.Length > 1 ? line.Substring (6) : "FPS Player").GetComponent<Collider> ();
			GameObject.Find ("exit").SendMessage ("OnTriggerEnter", other);
			break;
		case "show":
			Console.WriteLine ("scene " + SceneManager.GetActiveScene ().buildIndex);
			foreach (GameObject o in Engine.objects) {
				Text t = o.GetComponent<Text> ();
				Vector3 p = o.transform.position;
				// Objects at the origin print no position, and only those with a Text print a
				// text.
				if (o.activeSelf) Console.WriteLine ("  " + o.name + (t != null ? ": " + t.text : "") + (p.Equals (new Vector3 ()) ? "" : " at " + p));
			}
			break;
		}
	}
	static void game () {
		GameObject player = new GameObject ("FPS Player");
		player.AddComponent<Collider> ();
		level_handelling l = new GameObject ("level_handelling").AddComponent<level_handelling> ();
		l.gameObject.AddComponent<playUI> ();
		l.fps_player = player;
		l.ok_btn = new GameObject ("ok_btn");
		l.game_level = new GameObject[10];
		l.player_pos = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			l.game_level [i] = new GameObject ("level " + (i + 1));
			l.player_pos [i] = new GameObject ("player_pos " + (i + 1));
			// player_pos 2, for example, is at (20, 0, 5).
			l.player_pos [i].transform.position = new Vector3 (10 * (i + 1), 0, 5 * i);
		}
		l.level5_soldiers = soldiers (5);
		l.level7_soldiers = soldiers (7);
		l.level9_soldiers = soldiers (9);
		l.level10_soldiers = soldiers (10);
		texts ("t_animal", "t_time", "t_truck", "instruction_text");
		new GameObject ("exit").AddComponent<char_enter> ();
	}
	static GameObject[] soldiers (int level) {
		GameObject[] s = { new GameObject ("level" + level + " soldier"), new GameObject ("level" + level + " soldier") };
		// Inactive, so GameObject.Find cannot see them until a script activates them.
		foreach (GameObject o in s) o.SetActive (false);
		return s;
	}
	static void end () {
		level_end e = new GameObject ("level_end").AddComponent<level_end> ();
		e.levelComplete = new GameObject ("levelComplete");
		e.levelFail = new GameObject ("levelFail");
		texts ("t_time", "t_animals", "t_truck", "t_total", "Coin_text");
		new GameObject ("Bg").AddComponent<AudioSource> ();
		AdManager a = new GameObject ("AdManager").AddComponent<AdManager> ();
		a.rewarded = new GameObject ("rewarded");
		a.rewarded.SetActive (false);
	}
	static void texts (params string[] names) {
		// Each Text starts with null text until a script fills it.
		foreach (string n in names) new GameObject (n).AddComponent<Text> ();
	}
}
