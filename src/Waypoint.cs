using UnityEngine;

/// <summary>
/// A node of a walking path, tagged "Node". Each node has one successor.
/// </summary>
public class Waypoint : MonoBehaviour
{
    public GameObject possibleNodes;
}
