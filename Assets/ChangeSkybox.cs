/*
 * Sets the scene skybox from the saved level: levels 1 to 4 use SkyBoxes 0 to 3, level 5 reuses
 * the first, and any other level leaves the skybox unchanged.
 */
using UnityEngine;

public class ChangeSkybox : MonoBehaviour {
	public Material[] SkyBoxes;
	// Use this for initialization
	void Start () {
		switch (PlayerPrefs.GetInt ("Level")) {
		case 1:RenderSettings.skybox = SkyBoxes [0]; break;
		case 2:RenderSettings.skybox = SkyBoxes [1]; break;
		case 3:RenderSettings.skybox = SkyBoxes [2]; break;
		case 4:RenderSettings.skybox = SkyBoxes [3]; break;
		case 5:RenderSettings.skybox = SkyBoxes [0]; break;
		}
	}
	
}
