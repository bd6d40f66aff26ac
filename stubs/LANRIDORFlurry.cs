// Stand-in for the Flurry analytics plug-in's component, found by its object's name: it prints
// each event instead of sending it. See README.md.
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour
{
    public void pSetEventStr(string eventName)
    {
        Debug.Log("Analytics event: " + eventName);
    }
}
