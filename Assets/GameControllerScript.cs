/*
 * Drives the gameplay HUD by toggling scene objects from UI button callbacks. A level starts with
 * the timer and pause button hidden until the objective dialog's OK shows the HUD and enables
 * PlayerScript. Pause and resume flip the same objects back and forth. Level completion writes
 * "LevelEnd" to PlayerPrefs and then loads the end scene, where LevelCompleteScript reads that
 * value.
 */
using UnityEngine;
using System.Collections;

public class GameControllerScript : MonoBehaviour
{
	public AudioClip clickSound;
	public GameObject ObjectiveDialogue, PAuseBtn, PauseDialog,  Time_ , ScoreBar, Player,JoyStick_obj, Map, Map2, Target, MAinCanvas,LevelCompletionDialogue;
	void Start()
	{
		// Time.timeScale is global and survives scene loads, so it is reset here; the two-second
		// wait in LevelComplete relies on it being 1.
		Time.timeScale = 1f;
		Time_.SetActive (false);
		PAuseBtn.SetActive (false);
	}
	public void Objective_Dialog_okBtn_ClickListener ()
	{
		Time_.SetActive (true);
		ScoreBar.SetActive (true);
		PAuseBtn.SetActive (true);
		Player.GetComponent<PlayerScript>().enabled = true;
		JoyStick_obj.SetActive (true);
		Target.SetActive (true);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		ObjectiveDialogue.SetActive (false);
	}
	//Pause Button OnClick Listener
	public void PauseBtnOnClickListener()
	{
		// Pausing leaves Time.timeScale alone; play stops only because the player script, joystick
		// and target are switched off.
		Player.GetComponent<PlayerScript>().enabled = false;
		PauseDialog.SetActive(true);
		
		Time_.SetActive(false);
		JoyStick_obj.SetActive(false);
		Target.SetActive (false);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		
		AdNetwork.Game_Over_Pause_Ads ();
	}
	public void RestartBtnOnClickListener()
	{
		Application.LoadLevel("GamePlay");
	}
	public void ResumeBtnOnClickListener()
	{
		
		Player.GetComponent<PlayerScript>().enabled = true;
		PauseDialog.SetActive(false);
		
		Time_.SetActive(true);
		JoyStick_obj.SetActive(true);
		// On levels 8, 9 and 10 the target stays hidden on resume; every other level shows it
		// again.
		if ((PlayerPrefs.GetInt ("Level") == 8) || (PlayerPrefs.GetInt ("Level") == 9) || (PlayerPrefs.GetInt ("Level") == 10)) {
			Target.SetActive (false);
		} else {
			Target.SetActive (true);
		}
	}

	public void HomeBtnOnClickListener()
	{
		Application.LoadLevel("Home");
	}
	public void HideControls()
	{
		// Only the renderers of the joystick and its first child are hidden, so the JoyStick
		// script keeps running; ResetControls undoes exactly these steps.
		JoyStick_obj.GetComponent<Renderer>().enabled=false;
		JoyStick_obj.transform.GetChild (0).GetComponent<Renderer> ().enabled = false;
		ScoreBar.SetActive (false);
		Time_.SetActive (false);
		Target.SetActive (false);
		PAuseBtn.SetActive (false);
	}
	public void ResetControls()
	{
		JoyStick_obj.GetComponent<Renderer>().enabled=true;
		JoyStick_obj.transform.GetChild (0).GetComponent<Renderer> ().enabled = true;
		ScoreBar.SetActive (true);
		Time_.SetActive (true);
		Target.SetActive (true);
		PAuseBtn.SetActive (true);
	}
	public void LevelCompletion ()
	{
		JoyStick_obj.SetActive (false);
		Player.GetComponent<PlayerScript> ().enabled = false;
		Map.SetActive (false);
		Map2.SetActive (false);
		MAinCanvas.SetActive (false);
		LevelCompletionDialogue.SetActive (true);
		StartCoroutine (LevelComplete ());
	}
	IEnumerator LevelComplete ()
	{
		// WaitForSeconds uses scaled time, so this wait lasts two seconds only while timeScale is
		// 1.
		yield return new WaitForSeconds(2f);
		Time.timeScale=1f;
		// LevelCompleteScript treats any value other than "GameOver" as a completed level.
		PlayerPrefs.SetString("LevelEnd","complete");
		PlayerPrefs.Save ();
		Application.LoadLevel("LEvelEnd");
	}

}
