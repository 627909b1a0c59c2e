/*
 * Handles main-menu button callbacks, each of which plays a click sound first. The buttons open
 * external pages, quit the app or open the level list. Play shows the loading image, then a
 * coroutine waits 0.4 seconds before the ad call and the scene load.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
	public AudioClip 	clickSound;
	public GameObject 	playButton, moreappsButton,exitDialog,exitDialogYesButton,  exitDialogNoButton,Loading_;
		
	void Start ()
	{
	}
	
	public void PlayButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Loading_.SetActive (true);
		StartCoroutine(delayAdd());
	}
	IEnumerator delayAdd ()
	{
		yield return new WaitForSeconds(0.4f);
		AdNetwork.Show_Interstitials_Iron_nd_AdMob ();
		Application.LoadLevel("Levels");
	}
	// more apps Onclick Listener
	public void MoreButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL (AdNetwork.moreAppsLink ());
	}
	
	//FeedBack Onclick Listener
	public void FeedbackButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		SendFeedbackMail();
	}
		//--------------------For Exit-------------------------
			
	public void Exit_YesButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		// Application.Quit has no effect in the editor; in a build it closes the app.
		Application.Quit();
	}
	
	public void Exit_NoButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		exitDialog.SetActive(false);
	}
		public void SendFeedbackMail()
	{
		// Opens the default mail client with a preset subject line.
		Application.OpenURL("mailto:feedback@studio.example?subject=Feedback");
		}
	
	public void Privacy_()
	{
			Application.OpenURL("http://studio.example/privacy.html");
	}
}
