/*
 * Shows a rewarded Unity Ads video and handles its result. A finished view adds 500 to the saved
 * coin total and updates the coin label. A failed or skipped view shows the rewarded object for
 * 2.5 seconds.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdManager : MonoBehaviour {

	public GameObject panel;
	public GameObject rewarded;
	public GameObject unlock;
	private string  zone = "rewardedVideo";

	void Awake(){

		zone = "rewardedVideo";

	}

	public void ShowAd(){
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		Advertisement.Show (zone, options);

	}
	
	void AdCallbackhandler(ShowResult result)
	{
		switch(result)
		{
		case ShowResult.Failed:
			rewarded.SetActive(true);
			// Invoke finds the method by its name, so renaming RemoveRewardedVid stops the object
			// from being hidden.
			Invoke ("RemoveRewardedVid",2.5f);
			break;
		case ShowResult.Skipped:
			rewarded.SetActive(true);
			Invoke ("RemoveRewardedVid",2.5f);
			break;
		case ShowResult.Finished:
			int i_coins = PlayerPrefs.GetInt ("TotalCoins");
			i_coins = i_coins +500;
			GameObject.Find("Coin_text").GetComponent<Text>().text = i_coins.ToString();
			PlayerPrefs.SetInt("TotalCoins",i_coins);
			break;
		}
	}
	void RemoveRewardedVid(){
		rewarded.SetActive (false);
	}
}
