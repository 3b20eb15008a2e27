using UnityEngine;

public class Battle : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The door opens 0.5 s after the scene starts. DoorControl reads _iStatus; 1 is set here
		// and 2 by the close-door handlers.
		Invoke ("OpenTheDoor",0.5f);
	}
	
	void OpenTheDoor ()
	{
		DoorControl._iStatus = 1;
	}
}
