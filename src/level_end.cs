/*
 * Sets up the result scene once, from the static completion flag left by the mission. On a win it
 * unlocks progress, turns the saved time, soldier and truck counts into points, and adds their sum
 * to the saved coins. On a loss it only shows the fail panel. Both paths then set the background
 * volume and show a Unity Ads video, or an AdMob interstitial if no video is ready. The public
 * methods load other scenes by build index.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using admob;
using n_level_handelling;

public class level_end : MonoBehaviour {

	public GameObject levelComplete;
	public GameObject levelFail;
	private int i_totTime;
	private int i_totTruck;
	private int i_totSoldiers;
	private int i_tot;
	private int i_allCoins;
	
	void Start () {

		if (level_handelling.is_complete) 
		{
			levelComplete.SetActive (true);
			levelFail.SetActive (false);
			unlock ();
			i_allCoins = PlayerPrefs.GetInt ("TotalCoins");
			// Worked example: 45 seconds left, 6 soldiers and 1 truck give 450 + 300 + 100 = 850
			// points.
			i_totTime = PlayerPrefs.GetInt ("TotalTime")*10;
			i_totSoldiers = PlayerPrefs.GetInt ("TotalAnimal")*50;
			i_totTruck = PlayerPrefs.GetInt ("TotalTruck")*100;
			i_tot = i_totTime+i_totSoldiers+i_totTruck;
			GameObject.Find ("t_time").GetComponent<Text> ().text = "Time     : "+ i_totTime.ToString ("000");
			GameObject.Find ("t_animals").GetComponent<Text> ().text = "Soldiers : "+ i_totSoldiers.ToString ("000");
			GameObject.Find ("t_truck").GetComponent<Text> ().text = "Truck    : "+ i_totTruck.ToString ("000");
			GameObject.Find ("t_total").GetComponent<Text> ().text = "Total    : "+ i_tot.ToString ("000");
			// The points are added to the coins read above, so each start of this scene with the
			// flag still set adds them again.
			PlayerPrefs.SetInt ("TotalCoins", i_tot + i_allCoins);
			GameObject.Find ("Coin_text").GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		} 
		else 
		{
			levelFail.SetActive (true);
			levelComplete.SetActive (false);
			GameObject.Find ("Coin_text").GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		}
			
		Admob.Instance ().initAdmob (mainUI.banner, mainUI.inter);
		Admob.Instance ().loadInterstitial ();
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			GameObject.Find ("Bg").GetComponent<AudioSource>().volume=0;
		}
		else
		{
			GameObject.Find ("Bg").GetComponent<AudioSource>().volume=1;
		}
		if (Advertisement.IsReady ()) {
			Advertisement.Show ("video");
		} else {
			if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void restart(){
		// Mode 1 reloads scene 2, and any other mode loads scene 3.
		if (PlayerPrefs.GetInt ("SelectMode") == 1) {
			Application.LoadLevel (2);
		} else {
			Application.LoadLevel (3);
		}
	}
	public void next(){
		mainUI.isNotShowAdd = true;
		Application.LoadLevel (1);
	}
	public void menu(){
		Application.LoadLevel (1);
	}
	void unlock(){
		if (PlayerPrefs.GetInt ("SelectMode") == 1) 
		{
			int i_curr = PlayerPrefs.GetInt ("SelectLevel");
			int i_high = PlayerPrefs.GetInt ("HighestLevelA1");
			// A level is recorded only when it is past the saved highest. For example, with
			// highest 3, finishing level 4 stores 4, while replaying level 2 leaves 3.
			if(i_curr>=(i_high+1))
			{
				PlayerPrefs.SetInt("HighestLevelA1",i_curr);
			}
		} 
		else if (PlayerPrefs.GetInt ("SelectMode") == 2) 
		{
			int i_curr = PlayerPrefs.GetInt ("SelectLevel");
			int i_high = PlayerPrefs.GetInt ("HighestLevelA2");
			if(i_curr>=(i_high+1))
			{
				PlayerPrefs.SetInt("HighestLevelA2",i_curr);
			}
		}
	}
}
