/*
 * Lights the first entries of ind according to botc's health ratio and shows the matching indb
 * entries for the rest. Every frame it also turns to face the object named Camera.
 */
using UnityEngine;

public class HealthIndicator : MonoBehaviour {
	
	GameObject cameraObject;
	public BotController botc;
	
	public GameObject[] ind;
    public GameObject[] indb;
	
	public float proc;

	void Awake()
	{
		cameraObject = GameObject.Find("Camera");
	}
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < ind.Length;i++)
		{
			// Subtracting 0.1 makes segment i light only when health is above i tenths; for
			// example, 30 of 100 gives 2.9, lighting segments 0 to 2 but not 3.
			proc = (float)botc.healthCurrent/botc.healthMax*10-0.1f;
			
			if (proc > i)
			{
                ind[i].SetActive(true);
                indb[i].SetActive(false);
			}else
			{
                ind[i].SetActive(false);
                indb[i].SetActive(true);
				

			}
		}
		transform.LookAt(cameraObject.transform.position);
	}
	
}
