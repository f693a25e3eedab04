/*
 * Runs one mission. At start it reads the selected level and mode from PlayerPrefs, activates that
 * level's object, moves the player to its spawn point and sets the kill, vehicle and time targets.
 * These targets go into static fields and saved prefs, and level_end reads TotalAnimal, TotalTruck
 * and TotalTime from them. Each frame it spawns reinforcements on levels 5, 7, 9 and 10 and counts
 * the timer down while playUI.isTime is set. It loads scene 4 on timeout, or once is_complete
 * turns true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
namespace n_level_handelling
{
	public class level_handelling : MonoBehaviour {
		[HideInInspector]
		public float i_time;
		private int min;
		private int sec;
		public GameObject ok_btn;
		public GameObject fps_player;
		public GameObject[] game_level;
		public GameObject[] player_pos;
		private int i_level;
		private int i_envtype;
		[HideInInspector]
		public static int totSoldiers;
		[HideInInspector]
		public static bool is_complete;
		[HideInInspector]
		public static int i_shoot;
		[HideInInspector]
		public static int totTruck = 0;
		private bool is_health;
		private string str2;
		private int str_l;
		/// <summary>
		/// Guards the completion check so the levelComplete coroutine starts only once.
		/// </summary>
		private bool is_comChk;
		public GameObject[] level5_soldiers;
		public GameObject[] level7_soldiers;
		public GameObject[] level9_soldiers;
		public GameObject[] level10_soldiers;

		/// <summary>
		/// Each flag makes its level's reinforcement wave fire only once.
		/// </summary>
		private bool l5_soldier_enable;
		private bool l7_soldier_enable;
		private bool l9_soldier_enable;
		private bool l10_soldier_enable;

		private string  zone = "rewardedVideo";
		string vehicle = "aaa";
		string str = "Robin";
		void Start () {
			l5_soldier_enable = false;
			l7_soldier_enable = false;
			l9_soldier_enable = false;
			l10_soldier_enable = false;
			ok_btn.SetActive(false);
			// Counts the characters showString has revealed so far.
			str_l = 0;
			is_comChk = false;
			if (PlayerPrefs.GetInt ("SelectMode") == 1) 
			{
				vehicle = "TRUCK";
			} 
			else 
			{
				vehicle = "TANK";
			}
			is_health = false;
			zone = "rewardedVideo";
			is_complete = false;
			totTruck = 0;
			totSoldiers = 0;
			i_time = 0;
			// Every level object is hidden first, so only the selected one ends up active.
			for (int i = 0; i < game_level.Length; i++) {
				game_level [i].SetActive (false);
			}
			i_level = PlayerPrefs.GetInt ("SelectLevel");
			// SelectLevel is 1-based, so level 1 uses element 0. The value must fit both arrays or
			// the indexing throws.
			fps_player.transform.position = player_pos [i_level - 1].transform.position;
			fps_player.transform.rotation = player_pos [i_level - 1].transform.rotation;
			game_level [i_level - 1].SetActive (true);
			// Each branch sets the soldier and vehicle targets and a time limit. A level with no
			// branch keeps zero targets and the default text.
			if (i_level == 1) {
				totSoldiers = 2;
				i_time = 120f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS";
			}
			else if (i_level == 2) {
				totSoldiers = 3;
				totTruck = 1;
				i_time = 120f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS AND DESTROY ONE ARMY "+vehicle;
			}
			else if (i_level == 3) {
				totSoldiers = 4;
				i_time = 120f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS";
			}
			else if (i_level == 4) {
				totSoldiers = 5;
				totTruck = 1;
				i_time = 120f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS AND DESTROY 1 ARMY "+vehicle;
			}
			else if (i_level == 5) {
				totSoldiers = 6;
				i_time = 150f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS";
			}
			else if (i_level == 6) {
				totSoldiers = 6;
				totTruck = 2;
				i_time = 150f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS AND DESTROY 2 ARMY "+vehicle;
			}
			else if (i_level == 7) {
				totSoldiers = 7;
				i_time = 150f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS";
			}
			else if (i_level == 8) {
				totSoldiers = 8;
				totTruck = 3;
				i_time = 180f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS AND DESTROY 3 ARMY "+vehicle;
			}
			else if (i_level == 9) {
				totSoldiers = 10;
				i_time = 200f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS";
			}
			else if (i_level == 10) {
				totSoldiers = 10;
				totTruck = 4;
				i_time = 200f;
				str = "KILL "+totSoldiers.ToString("0")+" SOLDIERS IN "+i_time.ToString("00")+" SECONDS AND DESTROY 4 ARMY "+vehicle;
			}
			// Saved so that level_end can turn these targets into score points.
			PlayerPrefs.SetInt ("TotalAnimal",totSoldiers);
			PlayerPrefs.SetInt ("TotalTruck",totTruck);
			GameObject.Find ("t_animal").GetComponent<Text>().text = totSoldiers.ToString("00");
			GameObject.Find ("t_time").GetComponent<Text>().text = i_time.ToString("00");
			GameObject.Find ("t_truck").GetComponent<Text>().text = totTruck.ToString("00");
			showString ();
		}
		/// <summary>
		/// Typewriter effect that re-invokes itself and reveals one more character every 0.05 s. A
		/// 40-character brief takes about 2 s, and then the OK button appears.
		/// </summary>
		void showString(){
			if(str_l<str.Length)
			{
				str_l++;
				str2 = str.Substring(0,str_l);
				Invoke ("showString", 0.05f);
			}else
			{
				ok_btn.SetActive(true);
			}
			GameObject.Find ("instruction_text").GetComponent<Text>().text = str2;
		}
		// Update is called once per frame
		void Update () {

			if (i_level == 5) 
			{
				// Reinforcements arrive once three or fewer soldiers remain. Levels 9 and 10 use
				// six instead.
				if (totSoldiers <= 3 && !l5_soldier_enable) 
				{
					l5_soldier_enable = true;
					for (int i = 0; i < level5_soldiers.Length; i++) 
					{
						level5_soldiers [i].SetActive (true);
					}
				}
			}
			else if (i_level == 7) {
				if (totSoldiers <= 3 && !l7_soldier_enable) 
				{
					l7_soldier_enable = true;
					for (int i = 0; i < level7_soldiers.Length; i++) 
					{
						level7_soldiers [i].SetActive (true);
					}
				}
			}
			else if (i_level == 9) {
				if (totSoldiers <= 6 && !l9_soldier_enable) 
				{
					l9_soldier_enable = true;
					for (int i = 0; i < level9_soldiers.Length; i++) 
					{
						level9_soldiers [i].SetActive (true);
					}
				}
			}
			else if (i_level == 10) {
				if (totSoldiers <= 6 && !l10_soldier_enable) 
				{
					l10_soldier_enable = true;
					for (int i = 0; i < level10_soldiers.Length; i++) 
					{
						level10_soldiers [i].SetActive (true);
					}
				}
			}
			if (playUI.isTime) {
				// Counts down by scaled frame time. Once the timer drops below zero, the game
				// freezes and scene 4 loads. TotalTime stores the truncated remainder, so 45.7
				// becomes 45.
				if (i_time >= 0) {
					i_time = i_time - Time.deltaTime;
					GameObject.Find ("t_time").GetComponent<Text> ().text = i_time.ToString ("00");
					PlayerPrefs.SetInt ("TotalTime", (int)i_time);
				} else {
					playUI.isTime = false;
					Time.timeScale =0f;
					Application.LoadLevel(4);
				}
			}
			if (!is_comChk) {
				if (is_complete) {
					is_comChk = true;
					StartCoroutine (levelComplete ());
				}
			}
		}
		public void watch_video(){
			Advertisement.Show (zone);
		}
		/// <summary>
		/// Restores timeScale, which the timeout path sets to zero.
		/// </summary>
		public void skip(){
			Application.LoadLevel (4);
			Time.timeScale = 1f;
		}
		void loadNext(){
			Application.LoadLevel (4);
		}
		IEnumerator levelComplete(){
			yield return new WaitForSeconds (2f);
			Application.LoadLevel (4);
		}
	}
}
