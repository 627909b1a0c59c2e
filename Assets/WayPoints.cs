using UnityEngine;

/// <summary>
/// The nodes of a path that WayPath follows, in order. On a circular path WayPath goes back to the
/// first node.
/// </summary>
public class WayPoints : MonoBehaviour
{
    public Transform[] nodes;
    public bool isCircular;
}
