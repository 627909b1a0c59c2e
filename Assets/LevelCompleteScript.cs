/*
 * Runs the end-of-level screen for both completed and failed levels, chosen by the "LevelEnd"
 * string in PlayerPrefs. Start shows the saved score and picks either the rate dialog or the
 * normal dialog from the "rate" flag. On a completed level it also raises the unlock counter. The
 * buttons then go home, replay, advance to the next level or answer the rate dialog, all through
 * scene loads and PlayerPrefs.
 */
using UnityEngine;

using UnityEngine.UI;
public class LevelCompleteScript : MonoBehaviour
{
	public AudioClip clickSound;
	public GameObject homeButton, RefreshButton, NextButton,RateDialog, RateDialogYesButton,  RateDialogNoButton;
	public Text score;
	public GameObject overText, CompleteText,dialogue,Loading;
	
		void Awake()
	{
			
			
		}
	public void homeButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		this.Loading.SetActive (true);
		Application.LoadLevel("Home");
	}
	public void RefreshButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		this.Loading.SetActive (true);
		Application.LoadLevel("GamePlay");
	}
	public void NextButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Debug.Log ("im");
		this.Loading.SetActive (true);
		// Levels 1 to 9 move up by one and replay in GamePlay; after level 10 the level resets to
		// 1 and the level list opens.
		if (PlayerPrefs.GetInt("Level") != 10) {
				
				PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("GamePlay");

		} else if (PlayerPrefs.GetInt("Level") == 10) {

				PlayerPrefs.SetInt ("Level", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("Levels");
		
				}
		
	}
	
	public void RateDialogYesButton_YesButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL (AdNetwork.rateUsLink());
		// Storing rate=1 makes Start skip the rate dialog on later visits.
		PlayerPrefs.SetInt ("rate", 1);
		PlayerPrefs.Save ();
		dialogue.SetActive (true);
		RateDialog.SetActive (false);
		
	}
	public void RateDialogNoButton_NoButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		RateDialog.SetActive (false);
		dialogue.SetActive (true);
	}
	
	// Use this for initialization
	void Start () {
			
		score.text = PlayerPrefs.GetInt ("ScoreValue").ToString ();
		if(PlayerPrefs.GetInt("rate") == 1)
			{
				RateDialog.SetActive (false);
				dialogue.SetActive (true);
			}
		else
			{
				RateDialog.SetActive (true);
				dialogue.SetActive (false);
			}
		// Only the exact string "GameOver" counts as a failure, and in that case the next button
		// is hidden.
		if(PlayerPrefs.GetString("LevelEnd").Equals("GameOver"))
		{
			overText.SetActive(true);
			CompleteText.SetActive(false);
            NextButton.SetActive(false);
		}
		else
		{
			overText.SetActive(false);
			CompleteText.SetActive(true);
            NextButton.SetActive(true);
				// The counter only rises when the finished level is the highest unlocked one, so
				// replaying an older level unlocks nothing; finishing level 3 with counter 3 makes
				// it 4, and at 10 it stays 10.
				if(PlayerPrefs.GetInt("unlocking_no_pref") == PlayerPrefs.GetInt("Level"))
					{
					if (PlayerPrefs.GetInt ("unlocking_no_pref") <= 9) 
						{
						PlayerPrefs.SetInt ("unlocking_no_pref", PlayerPrefs.GetInt ("unlocking_no_pref") + 1);
						PlayerPrefs.Save ();	
						Debug.Log("insideeeeeee");	
						} 
					else
						{
						PlayerPrefs.SetInt ("unlocking_no_pref",10);
						}
					}
		}
			Debug.Log("pref"+PlayerPrefs.GetInt ("Level"));
		
			

		if (PlayerPrefs.GetInt ("rate") == 1) {
				RateDialog.SetActive (false);
			     dialogue.SetActive (true);
		} else {
				RateDialog.SetActive (true);
				dialogue.SetActive (false);
		}
	}
	
	
	public void PopUpButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jungle.run");
	}
		
}
