using UnityEngine;

public class ADSCounter : MonoBehaviour {

    int i;
    public int CountForADS;


    public void CountADS()
    {
        // If CountForADS is 0 or less, every call requests an ad. The counter resets even when
        // ShowNow has no ad to show.
        i++;
        if (i>= CountForADS)
        {
            GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
            i = 0;
        }
    }

}
