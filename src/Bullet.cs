/*
 * Flies forward at 100 units per second and destroys itself after 2 seconds. Touching the object
 * named Player costs the player 2 health, flashes the red overlay, plays a sound and removes the
 * bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	float t = 2;
	
	// Update is called once per frame
	void Update () 
	{
		t -= Time.deltaTime;
		if (t < 0)
		{
			Destroy(gameObject);
		}
		transform.Translate(100*Vector3.forward*Time.deltaTime);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Player")
		{
			GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent -= 2;
			GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();

            GameObject.Find("soundWhale").GetComponent<AudioSource>().Play();

			Destroy (gameObject);
		}
	}
}
