using UnityEngine;

public class ColliderContr : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame, so the collider returns once all three flags clear.
		if(GamePlay.shop == 1 || GamePlay._bPause || Upgrade.isCall == true) 
		{
			transform.collider2D.enabled = false;
		}
		else 
		{
			transform.collider2D.enabled = true;
		}
	}
}
