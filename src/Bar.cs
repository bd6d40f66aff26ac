/*
 * Shows the int pcur as a fraction of pmax by scaling the indicator's local X between 0 and 1.
 * SetCurrent clamps the value and applies it at once, and Update reapplies the ratio every frame
 * so that direct writes to pcur also show.
 */
using UnityEngine;

public class Bar : MonoBehaviour
{
    public int pcur;
    public int pmax;
    public Color barColor;
    public GameObject BarIndicator;
    public GameObject BarBack;
    private float dx;
    // Use this for initialization
    void Awake()
    {
        BarIndicator.GetComponent<UnityEngine.UI.Image>().color = barColor;
    }

    public void SetCurrent(int a)
    {
        if (a < 0)
        { pcur = 0; }
        else if (a > pmax)
        { pcur = pmax; }
        else
        {
            pcur = a;
        }

        // Example: pcur 30 of pmax 120 gives dx 0.25, a bar at a quarter of its width.
        dx = (float)pcur / pmax;

        if (dx > 1)
        {
            dx = 1;
        }else
            if (dx < 0)
        {
            dx = 0;
        }
   

        BarIndicator.transform.localScale = new Vector3(dx, 1, 1);
    }

    public void SetMax(int a)
    {
        // A zero or negative maximum is ignored and the previous pmax is kept.
        if (a > 0)
        {
            pmax = a;
        }
    }

    // Update is called once per frame
    void Update()
    {
        dx = (float)pcur / pmax;

        if (dx > 1)
        {
            dx = 1;
        }
        else
            if (dx < 0)
        {
            dx = 0;
        }


        BarIndicator.transform.localScale = new Vector3(dx, 1, 1);
    }
}
