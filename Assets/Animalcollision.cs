/*
 * When this object's collider hits one tagged "Enemy", it reports the animal's name to the
 * objectives object, slows time and swaps to a second animated camera. It then halts the animal's
 * path movement, hides its map markers, and plays a death animation and sound chosen by the name.
 * The parent's PlayerScript is paused while this object turns to face the animal and attacks, and
 * the controls are hidden. A coroutine puts the cameras, rotation, player script and controls back
 * afterwards.
 */
using UnityEngine;
using System.Collections;

public class Animalcollision : MonoBehaviour {
	string LastHitObject="";
	public Camera MainCam;
	public GameObject SecondCam;

	public AudioClip foxSound;
	public AudioClip stagSound;
	public AudioClip zebraSound;
	public AudioClip cowSound;
	public AudioClip SheepSound;
	public AudioClip raptorSound;
	public GameObject GameObjectObjectives;
	public GameObject GameController_;


	void Start () {
		PlayerPrefs.SetInt("ScoreValue", 0); //to reset score
		PlayerPrefs.Save(); //save score
	}
	void OnCollisionEnter (Collision animal) {

			if (animal.collider.tag == "Enemy"){

				GameObjectObjectives.GetComponent<SetGameObjectives>().SendMessage("ObjectiveStatus", animal.collider.name); //send the animal name of the object that was hit

				HideCams();

				//deactivate path scripts
				if(animal.collider.GetComponent<hoMove>()){
					animal.collider.GetComponent<hoMove>().Pause();
					animal.collider.GetComponent<hoMove>().enabled=false; //stop the tweening movement
				}

				if(animal.collider.GetComponent<WayPath>()){
					animal.collider.GetComponent<WayPath>().enabled=false;	
				}
				//deactivate animal location on map
				foreach ( Transform child in animal.collider.gameObject.transform ){
					// Iterating a Transform yields direct children only, so markers nested deeper
					// stay visible.
					if(child.gameObject.layer == LayerMask.NameToLayer("map")){
						child.gameObject.SetActive(false);
					}
				}

				// A name not listed plays no animation or sound but the rest of the sequence still
				// runs. Several animals share a clip, such as GOAT using stagSound. BEAR and Comp
				// use their own animation names.
				switch (animal.collider.name){
				case "ZEBRA":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(zebraSound);
					break;
				case "CROCODILE":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(raptorSound);
					break;
				case "STAG":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(stagSound);
					break;
				case "FOX":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(foxSound);
					break;
				case "HIPPOPOTAMUS":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(raptorSound);
					break;
				case "GOAT":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(stagSound);
					break;
				case "SHEEP":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(SheepSound);
					break;
				case "STANDARD_WOLF":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(raptorSound);
					break;
				case "COW":
					animal.collider.GetComponent<Animation>().Play("death");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(cowSound);
					break;
				case "BEAR":
					animal.collider.GetComponent<Animation>().Play("2LegsDeath");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(raptorSound);
					break;
				case "Comp":
					animal.collider.GetComponent<Animation>().Play("Comp|Die");
					Camera.main.GetComponent<AudioSource>().PlayOneShot(raptorSound);
					break;
				}
	
				gameObject.GetComponentInParent<PlayerScript>().enabled = false;

				gameObject.transform.LookAt(animal.collider.gameObject.transform);
	
				gameObject.GetComponent<Animation>().Play("attack");
				// CompleteOthers queues a second "attack" that starts when the first ends, so the
				// attack plays twice.
				gameObject.GetComponent<Animation>().PlayQueued("attack", QueueMode.CompleteOthers);

				GameController_.GetComponent<GameControllerScript>().SendMessage("HideControls");

				// The tag is cleared right after, so later contacts with this animal fail the
				// Enemy check and the sequence runs once per animal.
				StartCoroutine(Collision_Action());

				// removes and passes
				animal.collider.tag = "Untagged";

			}
	}

	public void HideCams ()
	{

		// This slowdown also stretches the coroutine's wait, which uses scaled time.
		Time.timeScale=0.2f;
		
		MainCam.enabled=false;
		SecondCam.SetActive(true);
		SecondCam.GetComponent<Animation>().Play();


	}
	void OnCollisionExit (Collision animal) {
		
	}

	IEnumerator Collision_Action () {
				
		// At a timeScale of 0.2, 1.3 scaled seconds is about 6.5 real seconds.
		yield return new WaitForSeconds(1.3f);

		// This resets the object's rotation, undoing the turn made by LookAt.
		gameObject.transform.localRotation=Quaternion.Euler(0,0,0);
		MainCam.enabled=true;
		SecondCam.SetActive(false);
		gameObject.GetComponentInParent<PlayerScript>().enabled = true;


		GameController_.GetComponent<GameControllerScript>().SendMessage("ResetControls");

	}

}
