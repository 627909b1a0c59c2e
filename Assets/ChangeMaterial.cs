/*
 * Assigns this renderer one material picked at random from mat on start.
 */
using UnityEngine;

public class ChangeMaterial : MonoBehaviour {
public Material[] mat;
 int random_;
	// Use this for initialization
	void Start () {
		random_ = Random.Range (0, mat.Length);
		GetComponent<Renderer> ().material = mat [random_];
	}
}
