/*
 * Activates the level object for the saved level, so level 1 uses element 0 and level 10 uses
 * element 9.
 */
using UnityEngine;

public class Level_Objects_Activator : MonoBehaviour {
	public GameObject[] LevelObjects;
	// Use this for initialization
	public void Start () {
		Debug.Log (PlayerPrefs.GetInt ("Level"));
		LevelObjects [PlayerPrefs.GetInt("Level")-1].gameObject.SetActive (true);
	}
	
}
