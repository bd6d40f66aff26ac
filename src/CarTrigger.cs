/*
 * Hides the carm renderers at start. After a collider tagged playercat enters the trigger, each
 * entry by any collider, that one included, moves car one unit along its own forward axis.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour
{

    public GameObject car;
    public GameObject[] carm;
    bool act = false;


    void Awake()
    {
        for (int i = 0; i < carm.Length; i++)
        {
            carm[i].GetComponent<Renderer>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (!act)
        {
            if (col.gameObject.tag == "playercat")
            {
                act = true;
            }
        }
        if (act)
        {
            car.transform.Translate(Vector3.forward);
        }
    }
}
