using UnityEngine;

public class CheckFirst : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 when the key has never been saved.
		int isFirst = PlayerPrefs.GetInt("checkFirst");
		if(isFirst == 0)
		{
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
