/*
 * Stretches the x positions of the btn objects, recorded in Awake, by the screen aspect ratio
 * relative to w:h; pressing U reapplies it.
 */
using UnityEngine;
public class Resizer : MonoBehaviour
{

    public GameObject[] btn;
    private Vector3[] vbtn;

    float cw;
    float ch;
    float ck;

    public float w = 4f;
    public float h = 3f;

    float k = 1f;

    public void ResizeGUI()
    {
        k = w / h;

        cw = Screen.width;
        ch = Screen.height;
        ck = cw/ch;

        for (int i = 0; i < btn.Length; i++)
        {
            // On a 1920x1080 screen with the 4:3 default, ck/k = 1.778/1.333 ≈ 1.33, so x = 3
            // moves to 4.
            btn[i].transform.position = new Vector3(vbtn[i].x * ck/k, vbtn[i].y, vbtn[i].z);
        }
    }

    public void Awake()
    {

        vbtn = new Vector3[btn.Length];

        for (int i = 0; i < btn.Length; i++)
        {
            vbtn[i] = btn[i].transform.position;
        }

        ResizeGUI();
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.U)) ResizeGUI();
    }

}
