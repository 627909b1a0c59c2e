/*
 * Static point values per creature, readable from any script without an instance.
 */
using UnityEngine;
public class Scoring : MonoBehaviour 
{
    public static int RabiScore = 20;
    public static int FrogScore = 15;
    public static int SpiderScore = 35;
    public static int ChickenScore = 30;
    public static int RatScore = 40;
    public static int TurtuleScore = 10;
    public static int SquirrelScore = 55;
}
