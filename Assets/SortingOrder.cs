/*
 * Sets this object's TextMesh renderer sorting order to OrderValue once at start.
 */
using UnityEngine;

public class SortingOrder : MonoBehaviour {

	public int OrderValue;
	void Start () {
		
		this.gameObject.GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = OrderValue;
	}
	
}
