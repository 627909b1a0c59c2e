/*
 * Turns a touch or left-button drag into a stick offset around the object's start position,
 * clamped to radius. Update sends input to the down, drag and up handlers. Down records the grab
 * offset on a camera-facing plane, drag moves the stick, and up snaps it back home. Other scripts
 * can poll the current offset each frame through GetPosition.
 */
using UnityEngine;
public class JoyStick : MonoBehaviour {
	// Used to set max distance the Joystick graphic object will travel
	public float radius = 3.0f;
	
	// Used to set the Joystick graphic starting position
	private Vector3 oldPosition;
	public GameObject cameraObject;
	/// <summary>
	/// Holds the id of the finger that grabbed the stick; -1 means no finger is tracked.
	/// </summary>
	private float fingerId = -1;
	private Camera _camera;
	private float dist;
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;
	
	private Ray ray;
	private RaycastHit hit;
	
	public bool joystickEnabled = true;
	
	// Use this for initialization
	void Start () {
		// Store the starting position of the Joystick object
		oldPosition = this.transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	void Update()
	{
		if(joystickEnabled)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{	
				for(var i = 0; i != Input.touchCount; ++i) // for mobile
				{
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					// A touch only takes the stick if it begins on this object's own collider.
					if(Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.transform == this.transform )
					{
						fingerId = Input.GetTouch(i).fingerId;
						OnMouseDownEvent(Input.GetTouch(i).position);
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					// Releasing the tracked finger returns the stick home and frees it for another
					// touch.
					if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
				}
			}
			else // when running on the PC
			{				
				// The mouse path does no raycast against the stick, so a left press anywhere on
				// screen starts a drag.
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				if (Input.GetMouseButtonDown (0))
				{
					OnMouseDownEvent(new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				}
				if (Input.GetMouseButton (0))
				{
					OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				if (Input.GetMouseButtonUp (0))
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
			}
		}
	}
	
	public Vector3 GetPosition()
	{
		// Get the joystick movement vector
		return ((this.transform.position - oldPosition) / radius) * 2;
	}
	void OnMouseDownEvent(Vector2 touch)
	{
		// The plane passes through the stick and faces the camera, and later drags are projected
		// onto it.
		plane.SetNormalAndPosition(_camera.transform.forward, this.transform.position);
		Ray ray = _camera.ScreenPointToRay(touch);
		float distance;
		plane.Raycast (ray, out distance);
		// Keeping the offset between stick and pointer stops the stick from jumping to the pointer
		// on the first drag.
		v3Offset = transform.position - ray.GetPoint(distance);       
	}
	void OnMouseDragEvent(Vector2 touch)
	{
		Ray ray = _camera.ScreenPointToRay(touch);
		float distance;
		plane.Raycast (ray, out distance);
		Vector3 v3Pos = ray.GetPoint(distance);
		Vector3 v3RealPos = v3Pos + v3Offset ;            
		Vector3 v3Delta =  v3RealPos - oldPosition;
		// Clamping keeps the stick within radius of its start; with radius 3, a 5-unit drag stops
		// at 3 units in that direction.
		this.transform.position = oldPosition + Vector3.ClampMagnitude(v3Delta, radius);
		
	}
	void OnMouseUpEvent(Vector2 touch)
	{
		this.transform.position = oldPosition;
	}
}
