// A stand-in for the third-party waypoint-tween component hoMove: only what Animalcollision calls.
// The scenes' animals move with WayPath, so nothing here tweens.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public void Pause ()
	{
	}
}
