using UnityEngine;

public class CreateOnAwake : MonoBehaviour {

	// Update is called once per frame
	void Update () 
    {
        // This re-centres the object each frame, overriding any layout change.
        GetComponent<RectTransform>().localPosition = Vector3.zero;
	}
}
