/*
 * Each scene load clears isTime and unpauses time; ok sets isTime.
 */
using UnityEngine;

public class playUI : MonoBehaviour {

	public static bool isTime;

	void Start () {
		isTime = false;
		Time.timeScale = 1f;
	}
	public void ok(){
		isTime = true;
	}
}
