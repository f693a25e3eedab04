using UnityEngine;
using System.Collections;
using n_level_handelling;

public class char_enter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "FPS Player")
		{
			// Completion needs totSoldiers at zero on entry; otherwise nothing happens until the
			// player re-enters.
			if(level_handelling.totSoldiers == 0)
			{
				// This flag also makes level_handelling load scene 4 after 2 s.
				level_handelling.is_complete=true;
				StartCoroutine(LevelComp());
			}
		}
	}
	IEnumerator LevelComp(){
		yield return new WaitForSeconds (3f);
		Application.LoadLevel (3);
	}
}
