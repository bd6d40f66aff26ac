/*
 * Declares a behaviour with only an empty public constructor and no logic.
 */
using UnityEngine;

public class PlaceHat : MonoBehaviour
{
    public PlaceHat() {}
}
