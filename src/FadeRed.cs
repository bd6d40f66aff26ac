/*
 * Flashes a coloured overlay. StartFade sets the Image to half alpha and starts a countdown of
 * speed seconds. While the game is in Play, Update sets the alpha to t divided by twice speed
 * until the countdown ends, then clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeRed : MonoBehaviour
{

    public Color color;
    public bool on;
    GameManager gm;
    PlayerController pl;
    public float speed;
    float t;

    void Awake()
    {
        t = 0;
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        pl = GameObject.Find("GameManager").GetComponent<PlayerController>();
    }

    public void StartFade()
    {
        GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.5f);
        t = speed;
        on = true;
    }

    void Update()
    {
        if (gm.gameState == GameManager.GameState.Play)
        {
            if (on)
            {

                t -= Time.deltaTime;


                // Example: speed 1 gives alpha 0.5 at the start, matching StartFade, then 0.25
                // after half a second and 0 at the end.
                GetComponent<Image>().color = new Color(color.r, color.g, color.b, t / (2 * speed));

                if (t < 0)
                {
                    GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0);
                    on = false;
                }
            }
        }
    }
}
