/*
 * Drives the player's CharacterController from a JoyStick: vertical deflection sets forward or
 * backward speed, horizontal deflection turns, and the jump button or the "Jump" input sets an
 * upward velocity that gravity reduces every frame. Each frame it also scans a sphere on the
 * "Running_Layer" mask. "Enemy"-tagged animals within 20 units get their WayPath enabled and a run
 * animation. When the sphere holds no colliders at all, every active animal in List_of_Animals has
 * its WayPath disabled and, if tagged "Enemy", plays an idle animation. A forward raycast triggers
 * an attack animation, and a downward raycast slows time while over water.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerScript : MonoBehaviour
{
    public GameObject moveJoystickObject;
    JoyStick moveJoystick;
	public GameObject PlayerObject;
	public float speed = 5.0f;
	public float jumpSpeed = 1.0f;
	/// <summary>
	/// Set in Update as speed times the larger absolute joystick axis; e.g. speed 5 and position
	/// (0.3, -0.8) gives 4.
	/// </summary>
	private float finalSpeed;
	
	private CharacterController character;
	private Vector3 velocity;
	/// <summary>
	/// Only y is used: vertical velocity carried between frames, set to jumpSpeed on a jump and
	/// reduced by gravity in Update.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;
	bool canJump=true;
	

	float distance;
	/// <summary>
	/// Holds a bit mask, not a layer index, because Physics.OverlapSphere takes a layer mask.
	/// </summary>
	int enemyLayer;
	public GameObject[] List_of_Animals; 
	/// <summary>
	/// Shared by both raycast methods; each call overwrites it.
	/// </summary>
	RaycastHit hit;
	void Start() {
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
		character = GetComponent<CharacterController>();
		 // Shifting turns the layer index into its mask bit; e.g. layer 9 gives 512.
		 enemyLayer = 1<<LayerMask.NameToLayer("Running_Layer");
	
	}

	/// <summary>
	/// Applies the same jump as the "Jump" input in Update, but only while the joystick is enabled.
	/// </summary>
	public void JumbButton_OnClick(GameObject sender) {
		if(moveJoystick.joystickEnabled){
			moveDirection.y = jumpSpeed;
			PlayerObject.GetComponent<Animation>().CrossFade("2LegsBiteAttack");
		}
	}

	void Update()

	{
		// The radius is 30, but animals only react within 20. Colliders between 20 and 30 still
		// keep the else branch from running, so those animals keep their current state.
		Collider[] hitColiders= Physics.OverlapSphere(PlayerObject.transform.position,30f,enemyLayer);
		Debug.Log("hitColider"+hitColiders.Length);
		if(hitColiders.Length>0)
		{
			for(int i=0;i<hitColiders.Length;i++)
			{
			float distance = Vector3.Distance(hitColiders[i].gameObject.transform.position, PlayerObject.transform.position);
				if(distance<20 && hitColiders[i].gameObject.tag=="Enemy")
				{
				// Names not listed here are ignored; ZEBRA plays "galop" instead of "run".
				switch(hitColiders[i].gameObject.name)
					{
					case "HIPPOPOTAMUS":
						   hitColiders[i].gameObject.GetComponent<WayPath>().enabled =true;
							hitColiders[i].gameObject.GetComponent<Animation>().Play("run");
					break;

					case "STAG":
							hitColiders[i].gameObject.GetComponent<WayPath>().enabled =true;
							hitColiders[i].gameObject.GetComponent<Animation>().Play("run");
					break;

					case "GOAT":
							hitColiders[i].gameObject.GetComponent<WayPath>().enabled =true;
							hitColiders[i].gameObject.GetComponent<Animation>().Play("run");
					break;
					case "COW":
							hitColiders[i].gameObject.GetComponent<WayPath>().enabled =true;
							hitColiders[i].gameObject.GetComponent<Animation>().Play("run");
					break;
					case "SHEEP":
						hitColiders[i].gameObject.GetComponent<WayPath>().enabled =true;
							hitColiders[i].gameObject.GetComponent<Animation>().Play("run");
					break;

					case "FOX":
							hitColiders[i].gameObject.GetComponent<WayPath>().enabled =true;
							hitColiders[i].gameObject.GetComponent<Animation>().Play("run");
					break;

					case "ZEBRA":
							hitColiders[i].gameObject.GetComponent<WayPath>().enabled =true;
							hitColiders[i].gameObject.GetComponent<Animation>().Play("galop");
					break;
					}
				}
			}
		}
		else
		{
			for(int i=0;i<List_of_Animals.Length;i++)
			{
			// WayPath is disabled for every active entry whatever its tag; only "Enemy" entries
			// change animation.
			if(List_of_Animals[i].gameObject.activeInHierarchy)
				{
					   List_of_Animals[i].gameObject.GetComponent<WayPath>().enabled =false;
						if(List_of_Animals[i].gameObject.tag=="Enemy")
						{
							Debug.Log("Stop");
							switch(List_of_Animals[i].gameObject.name)
							{
							case "GOAT":
							List_of_Animals[i].gameObject.GetComponent<Animation>().Play("angry1");
							break;

							case "FOX":
								List_of_Animals[i].gameObject.GetComponent<Animation>().Play("idle2");
							break;

							case "HIPPOPOTAMUS":
								List_of_Animals[i].gameObject.GetComponent<Animation>().Play("idle2");
							break;
								
							case "STAG":
							List_of_Animals[i].gameObject.GetComponent<Animation>().Play("idle1");
							break;

							case "COW":
							List_of_Animals[i].gameObject.GetComponent<Animation>().Play("idle1");
							break;

							case "SHEEP":
							List_of_Animals[i].gameObject.GetComponent<Animation>().Play("idle1");
							break;

							case "ZEBRA":
							List_of_Animals[i].gameObject.GetComponent<Animation>().Play("idleLookAround");
							break;
							}	
						}
				}
			}

		}

		Vector2 position = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x),Mathf.Abs(moveJoystick.GetPosition().y));


		// finalSpeed is never negative; the sign of the joystick y below picks the direction.
		finalSpeed = speed * ((position.x > position.y) ? position.x:position.y);

		// Time scale climbs back toward 1 by 0.03 per frame, e.g. from 0.9 it is clamped to 1 on
		// the fourth frame. RayCastWater_Colision runs later in Update and sets it to 0.9 again on
		// every frame over water, so recovery starts only after leaving the water.
		if(Time.timeScale<1)
		{
			Time.timeScale += 3e-2f;
			if (Time.timeScale >1)
			{
				Time.timeScale = 1;
			}
		}

		Vector3 forward = transform.TransformDirection(Vector3.forward);
		if(moveJoystick.GetPosition().y <0)
		{
			// SimpleMove ignores the y of its vector and applies gravity itself, so jumping is
			// handled separately through Move below.
			character.SimpleMove(forward * -finalSpeed);
		}
		else
		{
		character.SimpleMove(forward * finalSpeed);
		}


		// Horizontal deflection is used directly as degrees of turn per frame, so turning speed
		// depends on frame rate.
		transform.Rotate(0, moveJoystick.GetPosition().x, 0);
		if (Input.GetButtonDown("Jump"))
		{
			moveDirection.y = jumpSpeed;
			PlayerObject.GetComponent<Animation>().CrossFade("2LegsBiteAttack");
		}

		// Gravity of 13 units per second squared.
		moveDirection.y -= 13f * Time.deltaTime;
		character.Move(moveDirection * Time.deltaTime);

		if(Mathf.Abs(moveJoystick.GetPosition().y)>0)
		{
			// Small deflections below 0.5 play "move" only while not rising from a jump.
			if(Mathf.Abs(moveJoystick.GetPosition().y)<0.5f && moveDirection.y<=0)
			{
				PlayerObject.GetComponent<Animation>().CrossFade("move");
			}
		}
		// At 0.5 or more the "move" animation runs at 0.6 speed. The crossfade is skipped when
		// CheckRaycasting finds a hurdle or enemy, because that call has just played "attack".
		if( Mathf.Abs(moveJoystick.GetPosition().y) >=0.5f)
		{
						PlayerObject.GetComponent<Animation>()["move"].speed = 0.6f;
						if(moveDirection.y<=0 && !CheckRaycasting())
					   {
						PlayerObject.GetComponent<Animation>().CrossFade("move");
					   }

		}
		else if(moveJoystick.GetPosition().y ==0 && moveDirection.y<=0)
		{
			    	PlayerObject.GetComponent<Animation>().CrossFade("idle2");
		}

		RayCastWater_Colision();

           
           
		
	}
		/// <summary>
		/// Casts 6 units forward from 0.2 above the player. On a "Hurdle" or "Enemy" it plays
		/// "attack", restores time scale to 1 and returns true.
		/// </summary>
		public bool CheckRaycasting()
	{ 
		Vector3 raycastStart = new Vector3(transform.position.x, transform.position.y+0.2f, transform.position.z);
		
		Debug.DrawRay(raycastStart, (transform.forward * 6f), Color.red);
		if (Physics.Raycast(raycastStart, transform.TransformDirection(Vector3.forward), out hit, 6f))
		{
			if (hit.transform.tag == "Hurdle" || hit.transform.tag == "Enemy")
			{
				PlayerObject.GetComponent<Animation>().Play("attack");
				Time.timeScale=1;
				return true;
			}
			
		}
		return false;
	}


	/// <summary>
	/// Casts 2.5 units down from 0.45 above the player and sets time scale to 0.9 when it hits a
	/// "water"-tagged object.
	/// </summary>
	public bool RayCastWater_Colision()
    {
		Vector3 raycastStart = new Vector3(transform.position.x, transform.position.y+0.45f, transform.position.z);
		if (Physics.Raycast(raycastStart, transform.TransformDirection(Vector3.down), out hit, 2.5f))
		{
			if (hit.transform.tag == "water")
			{
                Time.timeScale = 0.9f;
				return true;
			}
			
		}
		return false;
    }
}
