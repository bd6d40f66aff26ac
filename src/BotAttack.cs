/*
 * Fires copies of the bullet object at the object named Player while the game is in Play and the
 * player is within 80 units. A shot goes out each time the countdown t drops below zero, and the
 * countdown then resets to speed seconds.
 */
using UnityEngine;

public class BotAttack : MonoBehaviour {
    public GameObject bullet;
    public float speed;
    float t = 0;
    Transform playerTransform;
    GameManager gm;
    GameObject go;
    float distanceToPlayer;

    void Awake()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        playerTransform = GameObject.Find("Player").GetComponent<Transform>();
    }

	// Update is called once per frame
	void Update () 
    {
        if (gm.gameState == GameManager.GameState.Play)
        {

            distanceToPlayer = Vector3.Distance(transform.position, playerTransform.position);

            if(distanceToPlayer < 80)
            {
                t -= Time.deltaTime;
            if (t < 0)
            {
                // speed is therefore the interval between shots, and because t starts at 0 the
                // first shot fires on the first frame the player is in range.
                t = speed;
                go = (GameObject)Instantiate(bullet);
                go.transform.position = transform.position;
                go.transform.LookAt(playerTransform);
                // Each shot starts one unit above the shooter and is tilted by a random
                // whole-degree pitch and yaw from -8 to 7, since the int overload of Random.Range
                // excludes its upper bound.
                go.transform.position = go.transform.position + Vector3.up;

                go.transform.Rotate(new Vector3(Random.Range(-8, 8), Random.Range(-8, 8), 0));
            }
            }
        }
	}
}
