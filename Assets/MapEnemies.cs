/*
 * Activates the enemy pointer for the current level by matching object names in Enemies. Each
 * element is tested against the one name chosen for the saved level. Every element with that name
 * is switched on, and the rest are left in whatever state they already had.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapEnemies : MonoBehaviour {
	public GameObject[] Enemies;




	static Dictionary<string, int> dv;

	// Use this for initialization
	void Start ()
	{

						for (int i = 0; i<Enemies.Length; i++) {
								// The level is compared as a string and read again for each
								// element. Levels 8, 9 and 10 reuse the pointers of levels 2, 1
								// and 3, and any value outside 1 to 10 activates nothing.
								switch (PlayerPrefs.GetInt ("Level").ToString()) {
										case "1":
												// Name comparison is exact and case-sensitive, so
												// renaming an object in the scene stops it from
												// being activated.
												if (Enemies [i].gameObject.name.Equals ("Rabit_Pointer")) {
														Enemies [i].SetActive (true);
												}
												break;
										case "2":
												if (Enemies [i].gameObject.name.Equals ("Chicken_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
						
												break;
										case "3":
												if (Enemies [i].gameObject.name.Equals ("Stag_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
						
												break;
										case "4":
												if (Enemies [i].gameObject.name.Equals ("Sheep_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
						
												
												break;
										case "5":
												if (Enemies [i].gameObject.name.Equals ("Goat_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
						
												break;
										case "6":
												if (Enemies [i].gameObject.name.Equals ("Zebra_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
						
												break;
										case "7":
												if (Enemies [i].gameObject.name.Equals ("Cow_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
						
												break;
										case "8":
												if (Enemies [i].gameObject.name.Equals ("Chicken_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
						
												break;
										case "9":
												if (Enemies [i].gameObject.name.Equals ("Rabit_Pointer")) {
						
														Enemies [i].SetActive (true);
												}	
												break;
										case "10":
												if (Enemies [i].gameObject.name.Equals ("Stag_Pointer")) {
						
														Enemies [i].SetActive (true);
												}
												break;
									
								}

						

				
				}
		
}
}
