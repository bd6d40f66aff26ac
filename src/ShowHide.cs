/*
 * Each frame shows btn1 and btn2 while any object in menu is active and hides both when none is,
 * calling SetActive only when the state must change.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;
    bool anyMenuActive;
    int i;

    void Update()
    {
        // Reset every frame so the buttons hide as soon as the last menu closes.
        anyMenuActive = false;
        foreach(GameObject m in menu)
        {
            if(m.activeSelf)
            {
                anyMenuActive = true;
            }
        }

        if (anyMenuActive)
        {
            if (!btn1.activeSelf)
            {
                btn1.SetActive(true);
            }
            if (!btn2.activeSelf)
            {
                btn2.SetActive(true);
            }
        } else
        {
            if (btn1.activeSelf)
            {
                btn1.SetActive(false);
            }
            if (btn2.activeSelf)
            {
                btn2.SetActive(false);
            }
        }

    }
}
