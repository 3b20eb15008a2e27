using UnityEngine;

public class PopupRate : MonoBehaviour {

	public static bool isShow;

	// Use this for initialization
	void Start () {
		// Each new popup sets the shared flag; clearing it destroys the popup on the next frame.
		isShow = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isShow){
			Destroy(gameObject);
		}
	}
}
