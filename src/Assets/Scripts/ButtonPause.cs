/*
 * Keeps the pause button inside the screen width and opens the pause overlay on a tap or Escape.
 * MenuCallPause returns at once while GamePlay._bPause is set, so repeated calls add one overlay
 * until something clears that flag.
 */
using UnityEngine;

public class ButtonPause : MonoBehaviour {
	
	private bool _bDrag;
	private float _fMouseX;
	
	// Use this for initialization
	void Start () {
		// Width over height, times 16/9. For example, 1920x1080 gives about 3.16, so x = 90
		// becomes about 284. Results above 286 are clamped.
		float fScreenRate = (float)Screen.width/Screen.height*16/9;
		float fPosX = transform.position.x*fScreenRate;
		
		if(fPosX>286)
		{
			fPosX = 286;
			
		}
		transform.position = new Vector3(fPosX ,transform.position.y);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			MenuCallPause();
			return;
		}
		
	}
	
	public void MenuCallPause()
	{
		if(GamePlay._bPause)
		{
			return;
		}
		GamePlay._bPause = true;
		if(GamePlay._iSound == 1)
        {
                audio.Play();              
        }
		// The position is set on the loaded prefab before Instantiate, so the copy appears at y =
		// GamePlay.deltaBanner.
		GameObject pause = Resources.Load("pause") as GameObject;
		pause.transform.position = new Vector3(0,GamePlay.deltaBanner,0);
		Instantiate(pause);
	}
}
