/*
 * Counts down a level clock shown in a UI Text. The starting minutes come from the saved "Level"
 * preference. At 0:00 it saves "GameOver" under "LevelEnd" and loads the "LEvelEnd" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	private float minutes;
	private float seconds;
	/// <summary>
	/// Counts from 100 down to 0 at 100 per second, so each refill marks one second.
	/// </summary>
	private float miliseconds;

	private Text timer;
	void Start () {
		
		timer = this.gameObject.GetComponent<Text>();
		Debug.Log(PlayerPrefs.GetInt("Level"));

		// Resets the result at level start so an earlier result is not read.
		PlayerPrefs.SetString("LevelEnd","empty");
				PlayerPrefs.Save();
		
		// Levels 1 to 9 get 8 minutes and level 10 gets 10. Any other value leaves minutes at 0.
		switch (PlayerPrefs.GetInt("Level").ToString())
		{
			case "1":
					minutes = 8;
					break;
			case "2":
					minutes = 8;
					break;
			case "3":
						minutes = 8;
					break;
			case "4":
						minutes = 8;
					break;
			case "5":
						minutes = 8;
					break;
			case "6":
						minutes = 8;
					break;
			case "7":
						minutes = 8;
					break;
			case "8":
						minutes = 8;
					break;
			case "9":
						minutes = 8;
					break;
			case "10":
						minutes = 10;
					break;

		}
       

	}
		void Update()
	{



		if (miliseconds <= 0)
		{
			// Seconds starts at 0, so the first frame turns 8 minutes into "7 : 59".
			if(seconds <=0)
			{
				minutes--;
				seconds = 59;
			}
			else if(seconds >= 0)
			{
				seconds--;
			}
			miliseconds = 100;
		}
		miliseconds -= Time.deltaTime * 100;
		timer.text = string.Format("{0} : {1}", minutes, seconds);
		if(minutes == 0 && seconds == 0)
		{
			
			PlayerPrefs.SetString("LevelEnd","GameOver");
				PlayerPrefs.Save();
				Application.LoadLevel("LEvelEnd");
		}
	}
}
