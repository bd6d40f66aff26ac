/*
 * Runs a swimming bot while the game is in Play. It wanders by turning at a random rate picked in
 * ChangeState and becomes agressive once damaged. A botType 0 bot then chases and hurts the player
 * stored in the GameManager's PL field. At zero health it sets isded, grants XP and a kill count
 * according to its object name, turns on gravity and destroys itself after a 25 second countdown.
 * Touching a BotBorder object turns it round, drops it 10 units and calms it down.
 */
using UnityEngine;

public class BotController : MonoBehaviour
{
    public int botType;
    /// <summary>
    /// States 1 and 2 move the bot; other values set by ChangeState, such as 7, leave it in place
    /// except for the chase turning.
    /// </summary>
    public int state;
    public float runSpeed;
    public float turnSpeed;
    public int healthCurrent;
    public int healthMax;
    public bool isded;
    public GameObject head;
    public Animation anim;
    float dedtimer;

    /// <summary>
    /// Set once health falls below healthMax; only an agressive type 0 bot chases.
    /// </summary>
    public bool agressive;
    bool rt = false;
    /// <summary>
    /// While true, Update skips all of the living behaviour, including the death check.
    /// </summary>
    public bool autoaim;


    public bool shark;
    public Animator sharkanim;
    GameManager gm;
    // Use this for initialization
    Vector3 tv;
    /// <summary>
    /// Holds the last chase rotation; its yaw is reused at the start of each chase frame and by the
    /// border turn.
    /// </summary>
    Quaternion tq;
    void Awake()
    {
        // Only the shark plays a clip from the legacy Animation component here.
        if (shark)
        {
            anim.Play("PA_SharkSwimClipLooppp");
        }

        dedtimer = 25f;
        // Health starts full, so agressive stays false until the first damage.
        healthCurrent = healthMax;
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Stores the state and, for 1 or 2, picks a new turning rate between -65 and 65 degrees per
    /// second; any other state keeps the previous turnSpeed.
    /// </summary>
    void ChangeState(int a)
    {
        state = a;
        switch (a)
        {
            case 1:
                {
                    turnSpeed = Random.Range(-65f, 65f);
                }
                break;
            case 2:
                {
                    turnSpeed = Random.Range(-65f, 65f);
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gm.gameState == GameManager.GameState.Play)
        {

            if (!isded)
            {
                if (!autoaim)
                {
                    if (healthCurrent > 0)
                    {
                        // Any damage makes the bot agressive, but the border trigger can lower
                        // healthMax to current health, which makes this comparison false again.
                        if (healthCurrent < healthMax)
                        {
                            agressive = true;
                        }

                        if (state == 1)
                        {
                           
                                // State 1 turns at turnSpeed and moves at five times runSpeed, and
                                // state 2 at twice runSpeed; for example, runSpeed 2 gives 10 or 4
                                // units per second.
                                transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0));
                                transform.position += transform.forward * runSpeed*5 * Time.deltaTime;
                      
                        }
                        else
                        if (state == 2)
                        {
                          
                                transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0));
                                transform.position += transform.forward * runSpeed*2 * Time.deltaTime;
                      
                        }

                        // Every tenth frame, the values 0, 1 and 2 each have a 1 in 80 chance, so
                        // state 2 is twice as likely as state 1; the other 77 values keep the
                        // current state.
                        if (Time.frameCount % 10 == 0)
                        {
                            int ar = Random.Range(0, 80);
                            if (ar == 0)
                            {
                                ChangeState(2);
                            }
                            else
                                if (ar == 1)
                            {
                                ChangeState(1);
                            }
                            else
                                if (ar == 2)
                            {
                                ChangeState(2);
                            }
                        }

                        if (botType == 0)
                        {
                            float distanceToPlayer = Vector3.Distance(gm.PL.transform.position, transform.position);
                            float heightToPlayer = Mathf.Abs((gm.PL.transform.position.y - transform.position.y));
                            // The chase runs only within 35 units and with less than 3.5 units of
                            // height difference.
                            if (distanceToPlayer < 35 && agressive && heightToPlayer < 3.5f)
                            {
                                runSpeed = 1.5f;
                                // Restores the yaw kept from the previous frame before a new
                                // facing is decided.
                                transform.rotation = Quaternion.Euler(new Vector3(0, tq.eulerAngles.y, 0));

                                float dx = transform.position.x - gm.PL.transform.position.x;
                                float dz = transform.position.z - gm.PL.transform.position.z;

                                // The bot turns to face the player only when it is horizontally
                                // farther than sqrt(6), about 2.45 units, so it does not spin when
                                // directly above or below the player.
                                if (heightToPlayer < 3.5f && dx * dx + dz * dz > 6)
                                {
                                    transform.rotation = Quaternion.LookRotation(gm.PL.transform.position - transform.position, Vector3.up);
                                   
                                }

                                tq = transform.rotation;

                                // Keeps only the yaw, so the bot stays level even when the player
                                // is higher or lower.
                                transform.rotation = Quaternion.Euler(new Vector3(0, tq.eulerAngles.y, 0));

                                // Height is matched by moving the Rigidbody 2 units per second
                                // whenever the bot is more than 1 unit off the player's height.
                                if (transform.position.y < gm.PL.transform.position.y - 1)
                                {
                                    GetComponent<Rigidbody>().position += Vector3.up * 2 * Time.deltaTime;
                                }

                                if (transform.position.y > gm.PL.transform.position.y + 1)
                                {
                                    GetComponent<Rigidbody>().position -= Vector3.up * 2 * Time.deltaTime;
                                }

                                // Every tenth frame, a roll of 0 out of 0..7 with the head within
                                // 23 units hits the player, costing 2 health and 2 energy with a
                                // red flash and a sound, and sets state 7, which stops the wander
                                // movement. A roll of 1 or 2 starts it moving again.
                                if (Time.frameCount % 10 == 0)
                                {
                                    int a = Random.Range(0, 8);
                                    if (a == 0 && Vector3.Distance(gm.PL.transform.position, head.transform.position) < 23 && heightToPlayer < 3.5f)
                                    {
                                        GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent -= 2;
                                        GameObject.Find("GameManager").GetComponent<ADSforTime>().isDamage = true;
                                        GameObject.Find("GameManager").GetComponent<PlayerController>().energyCurrent -= 2;
                                        GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();
                                        GameObject.Find("soundPunch").GetComponent<AudioSource>().Play();

                                        ChangeState(7);
                                    }
                                    else
                                        if (a == 1)
                                    {
                                        if (distanceToPlayer > 0.6f)
                                        {
                                            ChangeState(1);
                                        }
                                        else
                                        {
                                            ChangeState(2);
                                        }
                                    }
                                    else
                                            if (a == 2)
                                    {
                                        ChangeState(1);
                                    }
                                }

                                // Speed steps down on approach: 1.5 inside 35 units, 0.5 under 23
                                // and 0 under 21, so the bot hangs back about 21 units from the
                                // player.
                                if (distanceToPlayer < 23)
                                {
                                    runSpeed = 0.5f;
                                }
                                if (distanceToPlayer < 21)
                                {
                                    runSpeed = 0;
                                }
                            }
                            else
                            {
                                // Outside chase range, the wander speed goes back to 2.
                                runSpeed = 2;
                            }
                        }
                    }
                    else
                    {
                        // Setting isded moves every later frame into the removal countdown below,
                        // so the death rewards are granted once.
                        isded = true;
                        if (botType == 0)
                        {
                            // Rewards depend on the exact object name: 50 XP for BotShark and 30
                            // for BotWhale, while any other name gets nothing and keeps gravity
                            // off.
                            if (gameObject.name == "BotShark")
                            {
                                gm.playerInfo.XP += 50;

                                GetComponent<Rigidbody>().useGravity = true;
                                GameObject.Find("GameManager").GetComponent<PlayerController>().counterShark++;
                            }else
                            if (gameObject.name == "BotWhale")
                            {
                                gm.playerInfo.XP += 30;

                                GetComponent<Rigidbody>().useGravity = true;
                                GameObject.Find("GameManager").GetComponent<PlayerController>().counterWhale++;
                            }
                        }
                    }
                }
            }
            else
            {
                // The 25 second countdown set in Awake runs only while the game is in Play,
                // because it sits inside the gameState check.
                dedtimer -= Time.deltaTime;
                if (dedtimer < 0)
                {
                    Destroy(gameObject);
                }
            }

            
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("BotBorder"))
        {
            tq = transform.rotation;
            // Turns 180 degrees about Y and drops 10 units to send the bot back from the border.
            transform.rotation = Quaternion.Euler(0, tq.eulerAngles.y + 180, 0);
                transform.position = new Vector3(transform.position.x, transform.position.y - 10, transform.position.z);
            // Making current health the new maximum clears the damage test above, so the bot stays
            // calm until it is hit again.
            healthMax = healthCurrent;
            agressive = false;
        }
    }
}
