/*
 * Handles a boat that the player's shark eats on contact. The first trigger by a collider tagged
 * playercat swaps each remaining passenger for an instance of p. It credits boat counters, XP,
 * health, energy and food on the GameManager object and knocks the boat over with physics. Update
 * then plays a short bite animation on the selected shark model and destroys the boat two seconds
 * later.
 */
using UnityEngine;

public class BotBoat : MonoBehaviour {

    public GameObject g1;
    public GameObject g2;
    public GameObject p;
  


    public int Counter;

    float t;
    bool isEaten;

    int id;

    Transform sharkModel;
    Transform player;

    void Awake()
    {
        // The stored shark index picks which of PlayerController's sharks is animated, so it must
        // be a valid index into that array.
        id = PlayerPrefs.GetInt("idShark");
        player = GameObject.Find("Player").transform;
        sharkModel = GameObject.Find("GameManager").GetComponent<PlayerController>().sharks[id].transform;
    }

    void SharkEatPeoplesInBoat()
    {
        // Setting isEaten first stops OnTriggerEnter from running this a second time.
        isEaten = true;

        if (g1 != null)
        {
        Instantiate(p, g1.transform.position, Quaternion.identity);
        Destroy(g1);

        // Each passenger eaten adds one to both counters, so a boat with both passengers adds two.
        GameObject.Find("GameManager").GetComponent<PlayerController>().counterBoat += 1;
        GameObject.Find("GameManager").GetComponent<PlayerController>().CounterBOATS += 1;
        }
        if (g2 != null)
        {
            Instantiate(p, g2.transform.position, Quaternion.Euler(0f, 160f, 0f));
            Destroy(g2);

            GameObject.Find("GameManager").GetComponent<PlayerController>().counterBoat += 1;
            GameObject.Find("GameManager").GetComponent<PlayerController>().CounterBOATS += 1;
        }

        GetComponent<Rigidbody>().AddForce(20, -100, 50);
        GetComponent<Rigidbody>().AddRelativeTorque(300, 0, 800);
        GetComponent<Rigidbody>().useGravity = true;

        GameObject.Find("GameManager").GetComponent<GameManager>().playerInfo.XP += 30;

        GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent += 5;
        GameObject.Find("GameManager").GetComponent<PlayerController>().energyCurrent += 5;
        GameObject.Find("GameManager").GetComponent<PlayerController>().foodCurrent += 10;

        GameObject.Find("soundScream").GetComponent<AudioSource>().Play();
        GameObject.Find("soundEat").GetComponent<AudioSource>().Play();
        GameObject.Find("soundPunch").GetComponent<AudioSource>().Play();
    }


    // Update is called once per frame
    void Update () {

        if (isEaten)
        {
            t += Time.deltaTime;

            if (t < 0.9f)
            {
                // For the first 0.9 s the model rises up to 2 units above the player and tilts
                // back up to 30 degrees along sin(4t); at t=0.39 s, sin(1.56)≈1 gives the full
                // 2-unit lift.
                sharkModel.position = player.position + new Vector3(0, 2 * Mathf.Sin(4 * t), 0);
                sharkModel.rotation = Quaternion.Euler(player.rotation.eulerAngles.x - 30 * Mathf.Sin(4 * t), player.rotation.eulerAngles.y, player.rotation.eulerAngles.z);
            }
            else
            {
                // Afterwards the model snaps back onto the player, and the boat is destroyed once
                // t passes 2 s.
                sharkModel.position = player.position;
                sharkModel.rotation = player.rotation;
            }

            if (t > 2f) {
                Destroy(this.gameObject);
            }
        }
	}


    void OnTriggerEnter(Collider col)
    {
        if (!isEaten)
        {
            if (col.CompareTag("playercat"))
            {
                SharkEatPeoplesInBoat();
            }
        }
    }
}
