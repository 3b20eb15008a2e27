/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	void Start () {
	}

	void Update () {
		
	}
}
