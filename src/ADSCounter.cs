/*
 * Counts calls and triggers an immediate ad show every CountForADS calls, then resets the count.
 */
using UnityEngine;

public class ADSCounter : MonoBehaviour {

    int count;
    public int CountForADS;


    public void CountADS()
    {
        count++;
        if (count>= CountForADS)
        {
            GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
            count = 0;
        }
    }

}
