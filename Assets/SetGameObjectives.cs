/*
 * Sets up and tracks the hunting objectives for the current level, and reports when every one of
 * them is met. At start the level number saved under "Level" picks three animals and how many of
 * each to hunt, and their target icons are shown, placed and labelled. Other code then reports
 * each hunted animal by name to ObjectiveStatus. That method raises the kill count, adds to the
 * score, saves the score, and calls Check_All_Killed. Once every goal has been met, that check
 * sends "LevelCompletion" to the GameControllerScript on the same object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class SetGameObjectives : MonoBehaviour {

	/// <summary>
	/// Flags for the animals the current level asks for. Only SetLevelObjectives sets them to true,
	/// nothing in this class sets them back, and ObjectiveStatus ignores any animal whose flag is
	/// false.
	/// </summary>
	private bool Is_Target_Fox, Is_Target_Sheep,
	Is_Target_Croco, Is_Target_Zebra , Is_Target_Wolf ,
	Is_Target_Stag , Is_Target_Hipo , Is_Target_Comp , Is_Target_Cow ,
	Is_Target_Goat , Is_Target_bear;
	
	/// <summary>
	/// Required kill count per animal, where -1 means the animal is not part of this level.
	/// Check_All_Killed treats -1 as already satisfied.
	/// </summary>
	private int Target_Fox = -1, Target_Sheep = -1,
	Target_Croco = -1, Target_Zebra = -1, Target_Wolf = -1,
	Target_Stag = -1, Target_Hipo = -1, Target_Comp = -1, Target_Cow = -1,
	Target_Goat = -1, Target_bear = -1;

	/// <summary>
	/// Kills counted so far per animal. ObjectiveStatus never raises them past the matching Target_
	/// value, so they can reach that value exactly but not go beyond it.
	/// </summary>
	private int Total_Killed_Fox, Total_Killed_Sheep,
	Total_Killed_Croco, Total_Killed_Zebra , Total_Killed_Wolf ,
	Total_Killed_Stag , Total_Killed_Hipo , Total_Killed_Comp , Total_Killed_Cow ,
	Total_Killed_Goat , Total_Killed_Bear;

	public Color TextColor = Color.blue;
	public Text Start_Objective_Text;

	public Text Flash_Text;
	public Text Score_Text;

	/// <summary>
	/// Points per hunted animal. Hippo, crocodile, wolf, Comp and bear use A; fox, stag and zebra
	/// use B; sheep, goat and cow use C.
	/// </summary>
	public int Catagory_A_Score = 130;
	public int Catagory_B_Score = 80;
	public int Catagory_C_Score = 50;
	
	private int totalScoreValue = 0;


	public GameObject TArget_parent;

	/// <summary>
	/// Each icon's child 0 holds a Text for the kill count and child 1 holds a Text for the
	/// required count. The code reads them by index, so the child order inside each icon must not
	/// change.
	/// </summary>
	public GameObject goat_Icon_Target, Zebra_Icon_Target, croco_Icon_Target , hipo_Icon_Target,
		  stag_Icon_Target, cow_Icon_Target, sheep_Icon_Target, comp_Icon_Target,
			Wolf_Icon_Target, fox_Icon_Target, bear_Icon_Target ; 

	/// <summary>
	/// Screen slots for the three active icons, in the order the objective text names the animals.
	/// At least three entries are needed, because indexes 0 to 2 are read.
	/// </summary>
	public GameObject[] Icon_Placements;



	// Use this for initialization
	void Start () {
		totalScoreValue = 0;

		// Objectives must be set before any kill is reported, because ObjectiveStatus and
		// Check_All_Killed read the flags and targets filled in here.
		SetLevelObjectives();

		Debug.Log("FoxT----" + Target_Fox + "---HipoT----" + Target_Hipo);

	}



	/// <summary>
	/// Chooses the targets from the saved level number, writes the required counts and the intro
	/// text, moves the three icons into Icon_Placements, and then activates every flagged icon.
	/// </summary>
	public void SetLevelObjectives ()
	{

		int _currlevel = PlayerPrefs.GetInt("Level");

	
		// Each empty case label falls through to the one below it, so levels 1 and 6, 2 and 7, 3
		// and 8, 4 and 9, and 5 and 10 share objectives. Any other number, including the 0 that
		// GetInt returns when the key is missing, sets no targets and leaves every Target_ at -1.
		switch ( _currlevel )
		{
			//Level 1
			case 1 :


			case 6:
			
				Is_Target_Stag = true;
				Is_Target_Croco = true;
				Is_Target_Zebra = true;
				// Only this pair of levels asks for one of each animal; the other pairs ask for
				// three.
				Target_Stag = 1;
				Target_Croco = 1;
				Target_Zebra = 1;
			
				(stag_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Stag.ToString();
				(croco_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Croco.ToString();
				(Zebra_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Zebra.ToString();
			
				// With these values the text reads "Hunt 1 Stag, 1 Crocodile and" followed by a
				// new line and "1 Zebra by following the map!".
				Start_Objective_Text.text = "Hunt " + Target_Stag + " Stag, " + Target_Croco + " Crocodile and\n" +
				"" + Target_Zebra + " Zebra by following the map!";
			
			
				stag_Icon_Target.transform.position = Icon_Placements[0].transform.position;
				croco_Icon_Target.transform.position = Icon_Placements[1].transform.position;
				Zebra_Icon_Target.transform.position = Icon_Placements[2].transform.position;

				break;

			//Level 2
			case 2:

			case 7:
				
				Is_Target_Hipo= true;
				Is_Target_Fox  = true;
				Is_Target_Sheep = true;
				
				
				Target_Hipo = 3;
				Target_Fox = 3;
				Target_Sheep = 3;
				
				(hipo_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Hipo.ToString();
				(fox_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Fox.ToString();
				(sheep_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Sheep.ToString();
				
				Start_Objective_Text.text = "Hunt " + Target_Hipo + " Hipo, " + Target_Fox + " Fox and\n" +
					"" + Target_Sheep + " Sheep by following the map!";
				
				
				hipo_Icon_Target.transform.position = Icon_Placements[0].transform.position;
				fox_Icon_Target.transform.position = Icon_Placements[1].transform.position;
				sheep_Icon_Target.transform.position = Icon_Placements[2].transform.position;

				break;

			//Level 3
			case 3:

			case 8 :
				
				Is_Target_Goat  = true;
				Is_Target_Wolf = true;
				Is_Target_Comp = true;
				
				
				Target_Goat = 3;
				Target_Wolf = 3;
				Target_Comp = 3;
				
				(goat_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Goat.ToString();
				(Wolf_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Wolf.ToString();
				(comp_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Comp.ToString();
				
				Start_Objective_Text.text = "Hunt " + Target_Goat + " Goat, " + Target_Wolf + " Wolf and\n" +
					"" + Target_Comp + " Dino by following the map!";
				
				
				goat_Icon_Target.transform.position = Icon_Placements[0].transform.position;
				Wolf_Icon_Target.transform.position = Icon_Placements[1].transform.position;
				comp_Icon_Target.transform.position = Icon_Placements[2].transform.position;

				break;
			
				//Level 4
			case 4:

			case 9:
				
				Is_Target_bear   = true;
				Is_Target_Stag   = true;
				Is_Target_Cow    = true;
				
				Target_bear = 3;
				Target_Stag = 3;
				Target_Cow = 3;
				
				(bear_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_bear.ToString();
				(stag_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Stag.ToString();
				(cow_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Cow.ToString();
				
				Start_Objective_Text.text = "Hunt " + Target_bear + " Bear, " + Target_Stag + " Stag and\n" +
					"" + Target_Cow + " Cow by following the map!";
				
				
				bear_Icon_Target.transform.position = Icon_Placements[0].transform.position;
				stag_Icon_Target.transform.position = Icon_Placements[1].transform.position;
				cow_Icon_Target.transform.position = Icon_Placements[2].transform.position;

				break;

			//Level 5
			case 5:

			case 10:
				
				Is_Target_Zebra    = true;
				Is_Target_Croco    = true;
				Is_Target_Fox   = true;
				
				Target_Zebra = 3;
				Target_Croco = 3;
				Target_Fox = 3;
				
				(Zebra_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Zebra.ToString();
				(croco_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Croco.ToString();
				(fox_Icon_Target.transform.GetChild (1)).GetComponent<Text>().text = Target_Fox.ToString();
				
				Start_Objective_Text.text = "Hunt " + Target_Zebra + " Zebra, " + Target_Croco + " Crocodile and\n" +
					"" + Target_Fox + " Fox by following the map!";
				
				
				Zebra_Icon_Target.transform.position = Icon_Placements[0].transform.position;
				croco_Icon_Target.transform.position = Icon_Placements[1].transform.position;
				fox_Icon_Target.transform.position = Icon_Placements[2].transform.position;

				break;

			default :

				break;
	
		}



		//Setting Targets to Active

		if(Is_Target_Fox)
			fox_Icon_Target.SetActive(true);

		if(Is_Target_Wolf)
			Wolf_Icon_Target.SetActive(true);

		if(Is_Target_Comp)
			comp_Icon_Target.SetActive(true);

		if(Is_Target_Sheep)
			sheep_Icon_Target.SetActive(true);
		
		if(Is_Target_Cow)
			cow_Icon_Target.SetActive(true);
		
		if(Is_Target_Stag)
			stag_Icon_Target.SetActive(true);
		
		if(Is_Target_Hipo)
			hipo_Icon_Target.SetActive(true);

		if(Is_Target_Croco)
			croco_Icon_Target.SetActive(true);

		if(Is_Target_Zebra)
			Zebra_Icon_Target.SetActive(true);

		if(Is_Target_Goat)
			goat_Icon_Target.SetActive(true);

		if(Is_Target_bear)
			bear_Icon_Target.SetActive(true);
	}

	/// <summary>
	/// Handles one hunted animal, named in upper case except "Comp", with case-sensitive matching.
	/// For a target animal it counts the kill up to the target, flashes the name with its points,
	/// and adds those points to the running score. An unknown or non-target name changes nothing
	/// there, but the score is still saved and completion is still checked.
	/// </summary>
	public void ObjectiveStatus(string Collided_Name)
	{

		Debug.Log ("Colssss----" + Collided_Name);

		switch (Collided_Name) 
		{
		case "HIPPOPOTAMUS":
			
			if(Is_Target_Hipo){
				
				// The cap keeps the counter equal to the target once it is reached. Points are
				// still awarded beyond it: with Target_Hipo 3, a fourth hippo leaves the count at
				// 3 but still adds 130.
				if(Total_Killed_Hipo < Target_Hipo){
					
					Total_Killed_Hipo ++;
					hipo_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Hipo.ToString();
					
				}
				
				// For example this shows "HIPPOPOTAMUS+130" with the default Catagory_A_Score.
				Flash_Text.text = Collided_Name + "+" + Catagory_A_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_A_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "SHEEP":
			
			if(Is_Target_Sheep){
				
				if(Total_Killed_Sheep < Target_Sheep){
					
					Total_Killed_Sheep ++;
					sheep_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Sheep.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_C_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_C_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;

		case "FOX":
			
			if(Is_Target_Fox){
				
				if(Total_Killed_Fox < Target_Fox){
					
					Total_Killed_Fox ++;
					fox_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Fox.ToString();
					
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_B_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_B_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "STAG":
			
			if(Is_Target_Stag){
				
				if(Total_Killed_Stag < Target_Stag){
					
					Total_Killed_Stag ++;
					stag_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Stag.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_B_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_B_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "ZEBRA":
			
			if(Is_Target_Zebra){
				
				if(Total_Killed_Zebra < Target_Zebra){
					
					Total_Killed_Zebra ++;
					Zebra_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Zebra.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_B_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_B_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "CROCODILE":
			
			if(Is_Target_Croco){
				
				if(Total_Killed_Croco < Target_Croco){
					
					Total_Killed_Croco ++;
					croco_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Croco.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_A_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_A_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "GOAT":
			
			if(Is_Target_Goat){
				
				if(Total_Killed_Goat < Target_Goat){
					
					Total_Killed_Goat ++;
					goat_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Goat.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_C_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_C_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "STANDARD_WOLF":
			
			if(Is_Target_Wolf){
				
				if(Total_Killed_Wolf < Target_Wolf){
					
					Total_Killed_Wolf ++;
					Wolf_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Wolf.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_A_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_A_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "Comp":
			
			if(Is_Target_Comp){
				
				if(Total_Killed_Comp < Target_Comp){
					
					Total_Killed_Comp ++;
					comp_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Comp.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" + Catagory_A_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_A_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
			
		case "BEAR":
			
			if(Is_Target_bear){
				
				if(Total_Killed_Bear < Target_bear){
					
					Total_Killed_Bear ++;
					bear_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Bear.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" +  Catagory_A_Score.ToString();
				
				totalScoreValue = totalScoreValue + Catagory_A_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
		case "COW":
			
			if(Is_Target_Cow){
				
				if(Total_Killed_Cow < Target_Cow){
					
					Total_Killed_Cow ++;
					cow_Icon_Target.transform.GetChild(0).GetComponent<Text>().text = Total_Killed_Cow.ToString();
					
				}
				
				Flash_Text.text = Collided_Name + "+" +  Catagory_C_Score .ToString();
				
				totalScoreValue = totalScoreValue + Catagory_C_Score; 
				
				Score_Text.text = totalScoreValue.ToString();
			}
			break;
		default :
			
			break;
		
			
		}

		Debug.Log ("Fox----" + Total_Killed_Fox + "---Hipo----" + Total_Killed_Hipo);

		// The end scene shows the score stored under "ScoreValue".
		PlayerPrefs.SetInt ("ScoreValue", totalScoreValue);
		PlayerPrefs.Save ();

		// Runs after the counters are updated, so the kill that meets the last goal is the one
		// that sets off completion.
		Check_All_Killed ();

		// Each report starts its own timer that clears the flash text two seconds later.
		StartCoroutine (ClearFlashText ());

	}

	private IEnumerator ClearFlashText()
	{
		yield return new WaitForSeconds (2);
		
		Flash_Text.text = string.Empty;
	}
	
	/// <summary>
	/// Passes only when every animal either has its kill count equal to its target or has a target
	/// of -1. With level 2 loaded, three hippos, three foxes and three sheep must be hunted, while
	/// the other animals pass through their -1 targets. For a level number with no case, every
	/// target is -1, so the first report already passes.
	/// </summary>
	public void Check_All_Killed()
	{
		if ((Total_Killed_Fox == Target_Fox) || (Target_Fox == -1)) 
		{
			if ((Total_Killed_Wolf == Target_Wolf) || (Target_Wolf == -1)) 
			{
				if ((Total_Killed_Croco == Target_Croco) || (Target_Croco == -1)) 
				{
					if ((Total_Killed_Hipo == Target_Hipo) || (Target_Hipo == -1)) 
					{
						if ((Total_Killed_Stag == Target_Stag) || (Target_Stag == -1)) 
						{
							if ((Total_Killed_Sheep == Target_Sheep) || (Target_Sheep == -1)) 
							{
								if ((Total_Killed_Zebra == Target_Zebra) || (Target_Zebra == -1)) 
								{
									if ((Total_Killed_Cow == Target_Cow) || (Target_Cow == -1)) 
									{
										if ((Total_Killed_Comp == Target_Comp) || (Target_Comp == -1)) 
										{
											if ((Total_Killed_Bear == Target_bear) || (Target_bear == -1)) 
											{
												if ((Total_Killed_Goat == Target_Goat) || (Target_Goat == -1)) 
												{

													Debug.Log("Completed");
													// SendMessage calls any method named LevelCompletion
													// on the components of this GameObject.
													gameObject.GetComponent<GameControllerScript>().SendMessage("LevelCompletion");

												}

											}
											
										}		

									}									
								}
							}							
						}

					}


					
				}
			}
			
		}
	}

	/// <summary>
	/// Clears the intro objective text three seconds after the coroutine is started.
	/// </summary>
	private IEnumerator Empty_Objective_Text()
	{
		yield return new WaitForSeconds (3);
		
		Start_Objective_Text.text = string.Empty;

	}

	/// <summary>
	/// After two seconds, saves "complete" under "LevelEnd" and loads the scene named "LEvelEnd",
	/// where the end screen reads the saved score.
	/// </summary>
	private IEnumerator LevelComplete()
	{
		yield return new WaitForSeconds (2);
		
		PlayerPrefs.SetString ("LevelEnd", "complete");
		PlayerPrefs.Save ();
		
		Application.LoadLevel ("LEvelEnd");

	}



	/// <summary>
	/// Logs the running score every frame.
	/// </summary>
	void Update () 
	{
		Debug.Log ("totalScoreValue" + totalScoreValue);
	}

}
