using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class SplashScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// level_handelling sets timeScale to 0 on timeout, so it is reset here.
		Time.timeScale = 1f;
		StartCoroutine (LoadMainMenu ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator LoadMainMenu()
	{
		yield return new WaitForSeconds(1f);
		// The main menu must follow this scene in build order.
		Application.LoadLevel (SceneManager.GetActiveScene().buildIndex+1);
	}
}
