/*
 * Animates a short-lived puff. It starts one unit up with a random size and sideways drift, then
 * rises by t/3 each frame while t counts down. Once t turns negative it sinks, and it is destroyed
 * when t passes -1.
 */
using UnityEngine;

public class TimeLife : MonoBehaviour
{

    float t;
    float rx;
    float rz;
    float rs;

    void Awake()
    {
        transform.position = transform.position + Vector3.up;
        t = 0.2f + Random.Range(0.0f, 0.2f);
        rx = Random.Range(-0.05f, 0.05f);
        rz = Random.Range(-0.05f, 0.05f);
        rs = Random.Range(0.8f, 2.0f);
        transform.localScale = new Vector3(rs, rs, rs);
    }


    void Update()
    {
        t -= Time.deltaTime;
        transform.position = transform.position + new Vector3(rx, t / 3, rz);
        if (t < -1)
        {
            Destroy(gameObject);
        }
    }
}
