/*
 * Holds a static flag, shared without any instance, telling whether a video ad was shown.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour
{

	public static bool videoAdShown;
}
