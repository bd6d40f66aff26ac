/*
 * Attaches a behaviour whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostText : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
