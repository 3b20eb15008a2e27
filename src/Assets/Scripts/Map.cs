/*
 * Placeholder behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class Map : MonoBehaviour {
	private GameObject[] childs;
	void Start () {

	}

	void Update () {

	}
}
