using UnityEngine;

public class MApMover : MonoBehaviour {
	public GameObject Following_Obj;
	
	
	// Update is called once per frame
	void Update () {
		// Follows the target's world x and local z while keeping this object's own height.
		transform.localPosition=new Vector3(Following_Obj.transform.position.x,transform.localPosition.y,Following_Obj.transform.localPosition.z);
	}
}
