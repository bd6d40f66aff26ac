using UnityEngine;

/// <summary>
/// The player's shark: shows the equipped model, swims as the joystick steers, bites bots in reach
/// and ends the round when its health runs out or, in a level, when every bot is killed.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public GameObject[] sharks;
    public int healthCurrent;
    public int healthMax;
    public int energyCurrent;
    public int energyMax;
    public int foodCurrent;
    public int foodMax;
    public int biteDamage;
    public float speed;
    public float turnSpeed;
    public Bar healthBar;
    public Bar energyBar;
    public Bar foodBar;

    public int counterShark;
    public int counterWhale;
    public int counterBoat;
    public int CounterBOATS;

    GameManager gm;
    int botCount;

    void Awake()
    {
        gm = GetComponent<GameManager>();
        foreach (GameObject shark in sharks)
        {
            shark.SetActive(false);
        }
        sharks[PlayerPrefs.GetInt("idShark")].SetActive(true);

        healthCurrent = healthMax;
        energyCurrent = energyMax;
        foodCurrent = foodMax;
    }

    void Start()
    {
        botCount = FindObjectsOfType<BotController>().Length;
        healthBar.SetMax(healthMax);
        energyBar.SetMax(energyMax);
        foodBar.SetMax(foodMax);
    }

    void Update()
    {
        if (gm.gameState != GameManager.GameState.Play)
        {
            return;
        }

        // The joystick's x turns the shark and its y swims it forward or back.
        Transform pl = gm.PL.transform;
        pl.rotation = Quaternion.Euler(0, pl.rotation.eulerAngles.y + gm.JoyPos.x * turnSpeed * Time.deltaTime, 0);
        pl.position += pl.forward * gm.JoyPos.y * speed * Time.deltaTime;

        // Bites are rolled as the bots roll theirs: every 10th frame with a 1-in-8 chance, on the
        // nearest live bot whose head is within 23 units.
        if (Time.frameCount % 10 == 0 && Random.Range(0, 8) == 0)
        {
            BotController prey = null;
            float reach = 23;
            foreach (BotController bot in FindObjectsOfType<BotController>())
            {
                float d = Vector3.Distance(pl.position, bot.head.transform.position);
                if (bot.healthCurrent > 0 && d < reach)
                {
                    prey = bot;
                    reach = d;
                }
            }
            if (prey != null)
            {
                prey.healthCurrent -= biteDamage;
            }
        }

        healthBar.SetCurrent(healthCurrent);
        energyBar.SetCurrent(energyCurrent);
        foodBar.SetCurrent(foodCurrent);

        if (healthCurrent <= 0)
        {
            gm.Lose();
        }
        else if (gm.playerInfo.LevelCurrent != 10 && counterShark + counterWhale >= botCount)
        {
            gm.Win();
        }
    }
}
