/*
 * Static fields keep two ad unit ids and an ad flag across scene loads.
 */
using UnityEngine;

public class mainUI : MonoBehaviour {

	public static string banner = "ca-app-pub-3940256099942544/6300978111";
	public static string inter = "ca-app-pub-3940256099942544/1033173712";
	public static bool isNotShowAdd;
}
