/*
 * Drives the game through Program.Do with the lines a player types, then checks the scene index,
 * Text contents, PlayerPrefs and which objects Find sees. Time passes only through "wait", which
 * runs Math.Round(seconds / 0.02) frames, so each asserted delay is a frame count. PlayerPrefs,
 * timeScale and the Advertisement settings are static and outlive a test, so each test starts from
 * the constructor's reset and loads a scene itself.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using admob;
using n_level_handelling;
using Xunit;

public class GameTests {

	/// <summary>
	/// xUnit makes a new instance per test, so this reset runs before each one; otherwise coins,
	/// unlocked levels or a zero timeScale from an earlier test would leak in.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
	}
	static void run (params string[] lines) {
		foreach (string line in lines) Program.Do (line);
	}
	static int scene () {
		return SceneManager.GetActiveScene ().buildIndex;
	}
	static string text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}
	/// <summary>
	/// Mode 1 loads scene 2 and mode 2 scene 3; the kill takes totSoldiers to zero, and 2.1 s
	/// covers the delay between entering the exit and the end scene.
	/// </summary>
	static void win (int mode, int level) {
		run ("set SelectMode " + mode, "set SelectLevel " + level, "load " + (mode + 1), "wait 0.1");
		run ("kill " + level_handelling.totSoldiers, "enter", "wait 2.1");
	}

	[Fact]
	public void splash_loads_the_menu_after_one_second () {
		// 0.9 s is 45 frames and still the splash; 0.2 more makes 1.1 s, past the switch.
		run ("load 0", "wait 0.9");
		Assert.Equal (0, scene ());
		run ("wait 0.2");
		Assert.Equal (1, scene ());
	}

	[Fact]
	public void level_setup_shows_the_level_and_types_the_mission () {
		run ("set SelectMode 1", "set SelectLevel 2", "load 2", "wait 0.3");
		// At 0.3 s the mission is still being typed, and the ok button stays hidden until it is
		// complete.
		Assert.InRange (text ("instruction_text").Length, 2, 10);
		Assert.Null (GameObject.Find ("ok_btn"));
		run ("wait 4");
		Assert.Equal ("KILL 3 SOLDIERS IN 120 SECONDS AND DESTROY ONE ARMY TRUCK", text ("instruction_text"));
		Assert.NotNull (GameObject.Find ("ok_btn"));
		Assert.Equal ("03 120 01", text ("t_animal") + " " + text ("t_time") + " " + text ("t_truck"));
		Assert.Equal (3, PlayerPrefs.GetInt ("TotalAnimal"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalTruck"));
		Assert.Equal (GameObject.Find ("player_pos 2").transform.position, GameObject.Find ("FPS Player").transform.position);
		for (int i = 1; i <= 10; i++) Assert.Equal (i == 2, GameObject.Find ("level " + i) != null);
		run ("set SelectMode 2", "set SelectLevel 4", "load 3", "wait 4");
		Assert.EndsWith ("DESTROY 1 ARMY TANK", text ("instruction_text"));
	}

	[Fact]
	public void clock_runs_after_ok_and_times_out_to_the_fail_panel () {
		run ("set SelectMode 1", "set SelectLevel 1", "load 2", "wait 4");
		Assert.Equal ("120", text ("t_time"));
		run ("click ok", "wait 2.9");
		Assert.Equal ("117", text ("t_time"));
		Assert.Equal (117, PlayerPrefs.GetInt ("TotalTime"));
		// 118 more seconds exhaust the clock: the end scene loads paused, with only the fail panel
		// active.
		run ("wait 118");
		Assert.Equal (4, scene ());
		Assert.Equal (0f, Time.timeScale);
		Assert.NotNull (GameObject.Find ("levelFail"));
		Assert.Null (GameObject.Find ("levelComplete"));
		run ("click restart", "wait 1");
		Assert.Equal (2, scene ());
		Assert.True (text ("instruction_text").Length > 10);
	}

	[Fact]
	public void reinforcements_come_when_few_soldiers_are_left () {
		// Reinforcements stay inactive until few are left: on level 5 two kills are not enough but
		// a third brings them, and on level 10 it takes four.
		run ("set SelectMode 1", "set SelectLevel 5", "load 2", "wait 0.1", "kill 2", "wait 0.1");
		Assert.Null (GameObject.Find ("level5 soldier"));
		run ("kill 1", "wait 0.1");
		Assert.NotNull (GameObject.Find ("level5 soldier"));
		run ("set SelectLevel 10", "load 2", "wait 0.1", "kill 3", "wait 0.1");
		Assert.Null (GameObject.Find ("level10 soldier"));
		run ("kill 1", "wait 0.1");
		Assert.NotNull (GameObject.Find ("level10 soldier"));
	}

	[Fact]
	public void exit_completes_the_level_only_for_the_player_with_no_soldiers_left () {
		// The exit ignores an enter while a soldier is left and one from any collider but the
		// player's; the last enter ends the level about 2 s later.
		run ("set SelectMode 1", "set SelectLevel 1", "load 2", "wait 0.1", "kill 1", "enter", "kill 1");
		new GameObject ("enemy").AddComponent<Collider> ();
		run ("enter enemy", "wait 3");
		Assert.Equal (2, scene ());
		run ("enter", "wait 1.9");
		Assert.Equal (2, scene ());
		run ("wait 0.2");
		Assert.Equal (4, scene ());
		Assert.NotNull (GameObject.Find ("levelComplete"));
		Assert.Null (GameObject.Find ("levelFail"));
	}

	[Fact]
	public void level_end_scores_and_unlocks () {
		// Traced: total 1330 is 1080 + 150 + 100, and the coin text 1400 is the preset 70 plus
		// that total.
		run ("set TotalCoins 70", "set SelectMode 2", "set SelectLevel 2", "load 3", "wait 0.1", "click ok", "wait 9.4", "kill 3", "enter", "wait 2.1");
		Assert.Equal ("Time     : 1080", text ("t_time"));
		Assert.Equal ("Soldiers : 150", text ("t_animals"));
		Assert.Equal ("Truck    : 100", text ("t_truck"));
		Assert.Equal ("Total    : 1330", text ("t_total"));
		Assert.Equal ("1400", text ("Coin_text"));
		Assert.Equal (2, PlayerPrefs.GetInt ("HighestLevelA2"));
		// Winning level 3 then 2 leaves HighestLevelA1 at 3, so the unlock only rises, and each
		// mode has its own key.
		win (1, 3);
		win (1, 2);
		Assert.Equal (3, PlayerPrefs.GetInt ("HighestLevelA1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("HighestLevelA2"));
	}

	[Fact]
	public void level_end_buttons_and_skip_load_their_scenes () {
		// restart reloads the selected mode's play scene, next and menu go to the menu, and skip
		// ends a paused level and sets timeScale back to 1.
		run ("set SelectLevel 1", "set SelectMode 2", "load 4", "wait 0.1", "click restart", "wait 0.1");
		Assert.Equal (3, scene ());
		run ("set SelectMode 1", "load 4", "wait 0.1", "click restart", "wait 0.1");
		Assert.Equal (2, scene ());
		mainUI.isNotShowAdd = false;
		run ("load 4", "wait 0.1", "click next", "wait 0.1");
		Assert.Equal (1, scene ());
		Assert.True (mainUI.isNotShowAdd);
		run ("load 4", "wait 0.1", "click menu", "wait 0.1");
		Assert.Equal (1, scene ());
		run ("load 2", "wait 0.1");
		Time.timeScale = 0f;
		run ("click skip", "wait 0.1");
		Assert.Equal (4, scene ());
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void level_end_ads_sound_and_rewarded_video () {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		run ("set SelectLevel 1", "load 2", "wait 0.1", "click watch_video");
		Assert.Contains ("rewardedVideo shown", output.ToString ());
		run ("set Sound 0", "load 4", "wait 0.1");
		Assert.Contains (" video shown", output.ToString ());
		Assert.True (Admob.Instance ().isInterstitialReady ());
		Assert.Equal (0f, GameObject.Find ("Bg").GetComponent<AudioSource> ().volume);
		Advertisement.ready = false;
		run ("load 4", "wait 0.1");
		Assert.False (Admob.Instance ().isInterstitialReady ());
		// A finished rewarded ad pays 500 coins: 100 becomes 600.
		run ("set TotalCoins 100", "click ShowAd");
		Assert.Equal ("600", text ("Coin_text"));
		Assert.Equal (600, PlayerPrefs.GetInt ("TotalCoins"));
		// A skipped or failed ad shows the rewarded panel instead, which hides itself between 2.4
		// and 2.6 s later.
		foreach (ShowResult result in new ShowResult[] { ShowResult.Skipped, ShowResult.Failed }) {
			Advertisement.result = result;
			run ("click ShowAd", "wait 2.4");
			Assert.NotNull (GameObject.Find ("rewarded"));
			run ("wait 0.2");
			Assert.Null (GameObject.Find ("rewarded"));
		}
	}
}
