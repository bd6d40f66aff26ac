/*
 * Triggers an ad show each time timerADSMax seconds of real time pass, but holds the ad back while
 * isDamage is set and its DamageTimer is running.
 */
using UnityEngine;

public class ADSforTime : MonoBehaviour {

    public float timerADS;
    public float timerADSMax;

    public bool isDamage;
    public float DamageTimer;
    public float DamageTimerMax;

    public GameManager gameManager;

    void Start ()
    {
        timerADS = timerADSMax;
        isDamage = false;
    }
    


    void Update ()
    {
        if (isDamage)
        {
            DamageTimer -= Time.unscaledDeltaTime;
            if (DamageTimer<=0)
            {
                isDamage = false;
                DamageTimer = DamageTimerMax;
            }
        }
        // Unscaled time keeps both timers running while timeScale is zero; if timerADS expires
        // during damage it stays negative, so the ad fires on the first frame after isDamage
        // clears.
        timerADS -= Time.unscaledDeltaTime;
        if (timerADS<=0 && !isDamage)
        {
            GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().ShowNow();
            timerADS = timerADSMax;
        }
    }
}
