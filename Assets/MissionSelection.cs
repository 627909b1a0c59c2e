/*
 * Drives the level-select screen. Start unlocks buttons up to the saved counter, and pressing an
 * unlocked button stores the chosen level and loads gameplay.
 */
using UnityEngine;

public class MissionSelection : MonoBehaviour {

		public GameObject loadingImage;
		public AudioClip clickSound;
		public GameObject[] Buttons;
		public int unlocking_no;
	     private int levelNum = 1;

		void Start () {
						// An unset key reads as 0, so the first run starts with level 1 unlocked.
						if (PlayerPrefs.GetInt ("unlocking_no_pref") == 0) {
								PlayerPrefs.SetInt ("unlocking_no_pref", 1);
								unlocking_no = PlayerPrefs.GetInt ("unlocking_no_pref");

						}  
						else
						{
								unlocking_no = PlayerPrefs.GetInt ("unlocking_no_pref");
						}
						unlockLevels (unlocking_no);
						unlocking_no = PlayerPrefs.GetInt ("unlocking_no_pref");

		}
	
		public void myBtnUpFunctions(int btn)
		{

		// Locked buttons are ignored: with counter 3, pressing button 4 does nothing.
		if (PlayerPrefs.GetInt ("unlocking_no_pref") >= btn) {
						Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
						PlayerPrefs.SetInt ("Level", btn);

						PlayerPrefs.Save ();
						loadingImage.SetActive (true);
						Application.LoadLevel ("GamePlay");
						Debug.Log ("Button---Level_No." + btn);
								}
		}
	    void myBtnDownFunctions (RaycastHit mhit)
		{



		}

		void levelSelect(int level) 
		{

				levelNum = level + 1;
				Debug.Log ("(levelSelect)Level Number " + levelNum + " is Clicked ");


		}
	
		void unlockLevels (int num)
		{
				for (int i = 0; i < num; i++) {
						// Turning off the first child of buttons 0 to num-1 marks those levels as
						// open; with num 3, the first three buttons open.
						Buttons [i].transform.GetChild (0).gameObject.SetActive (false);
				}}
	
		public void BackButton_OnClickListener ()
		{
						loadingImage.SetActive (true);
			Application.LoadLevel("Home");
		}
}
