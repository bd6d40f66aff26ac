/*
 * Moves a character along a chain of waypoint objects. Awake starts an animation clip chosen by
 * animType. Each frame, Update turns types 0 and 3 toward the current node and moves them until
 * they are within 2 units of it. It then takes the next node from that node's Waypoint component
 * through FindNewNode. FindStartNode returns the nearest object tagged Node, or the character's
 * own object when no node exists.
 */
using UnityEngine;

public class AI : MonoBehaviour
{
    public bool forward = false;
    public float speed;
    public float damping;
	public GameObject curNode;
	private GameObject preNode;
	private GameObject newNode;
    public int animType;
    Animator animator;

    void Awake()
    {
        // Changing animations by script from the Animator
        if (animType == 0)
        {
            animator = GetComponent<Animator>();
            animator.Play("FemaleWalk");
        }
        else
        if (animType == 1)
        {
            animator = GetComponent<Animator>();
            animator.Play("NPcLookingAround");
        }
        else
            if (animType == 2)
        {
            animator = GetComponent<Animator>();
            animator.Play("NPcTyping");
        }
    }

    public void Update()
    {
        // Only types 0 and 3 move. Awake starts no clip for type 3, while types 1 and 2 stay in
        // place with their looping clips.
        if (animType == 0 || animType ==3)
        {
            if (curNode != null)
            {

                // The target is lowered by 0.6 units, so both the facing and the arrival test aim
                // at a point below the node's pivot.
                Quaternion rotation = Quaternion.LookRotation(curNode.transform.position - new Vector3(0, 0.6f, 0) - transform.position);
                // Slerp by deltaTime * damping eases the turn; for example, damping 2 at 60 fps
                // closes about 3% of the remaining angle each frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);

                if (Vector3.Distance(curNode.transform.position - new Vector3(0, 0.6f, 0), transform.position) > 2)
                {
                    if (forward == false)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    }
                    else
                    {
                        // With forward set, the character moves backwards relative to the way it
                        // faces.
                        transform.Translate(Vector3.back * speed * Time.deltaTime);
                    }
                }
                else
                {

                    // If the node has no next node, curNode becomes null and the null check above
                    // stops all movement from then on.
                    curNode = FindNewNode();

                    newNode = null;
                }
            }
        }
    }

    public GameObject FindNewNode()
    {
        newNode = curNode.GetComponent<Waypoint>().possibleNodes;
        preNode = curNode;


        return newNode;
    }

    public GameObject FindStartNode()
    {
        GameObject closestGO = gameObject;
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Node");
        float distance = Mathf.Infinity;
        Vector3 position = this.transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            // Squared magnitudes keep the order of the distances without a square root.
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closestGO = go;
                distance = curDistance;
            }
        }
        return closestGO;
    }
}
