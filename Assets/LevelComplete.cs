using UnityEngine;

public class LevelComplete : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
				// The unlock counter only advances when the finished level is the newest unlocked
				// one, so replays unlock nothing.
				if (PlayerPrefs.GetInt ("unlocking_no_pref") == PlayerPrefs.GetInt ("Level")) {
														PlayerPrefs.SetInt ("unlocking_no_pref", PlayerPrefs.GetInt ("unlocking_no_pref") + 1);
												}
				Debug.Log ("logggggggggggggggggggggggggg" + PlayerPrefs.GetInt ("Dev_Preference"));
		
		}
	
	// Update is called once per frame
	void Update () {
	 
	}
}
