/*
 * Runs the victory screen: plays its audio when music is on, and reveals up to three stars at 1.0,
 * 1.5 and 2.0 s. On Android, Escape sets DoorControl._iStatus to 2 and then reloads the level
 * scene.
 */
using UnityEngine;

public class Victory : MonoBehaviour {
	
	/// <summary>
	/// Set once Escape is handled, so holding the key does not schedule the scene change every
	/// frame.
	/// </summary>
	private bool m_bCheckCallMenu;
	// Use this for initialization
	void Start () {
		if(GamePlay._iMusic == 1)
			audio.Play ();
		Invoke("AddStar0",1.0f);
		Invoke("AddStar1",1.5f);
		Invoke("AddStar2",2.0f);
	}
	
	void AddStar0()
	{
		// Fewer remaining tank bases earn more stars: 0 gives all three, 1 gives two, 2 gives one,
		// and 3 or more give none.
		if(GamePlay._iCountTankBase < 3)
		{
			GameObject star = Resources.Load("star") as GameObject;
			float x=-127;
			float y=-26;
			float z=0;
			star.transform.position = new Vector3(x,y+GamePlay.deltaBanner,z);
			Instantiate(star);
		}
	}
	
	void AddStar1()
	{
		if(GamePlay._iCountTankBase < 2)
		{
			GameObject star = Resources.Load("star") as GameObject;
			float x=0;
			float y=-26;
			float z=0;
			star.transform.position = new Vector3(x,y+GamePlay.deltaBanner,z);
			Instantiate(star);
		}
	}
	
	void AddStar2()
	{
		if(GamePlay._iCountTankBase == 0)
		{
			GameObject star = Resources.Load("star") as GameObject;
			float x=127;
			float y=-26;
			float z=0;
			star.transform.position = new Vector3(x,y+GamePlay.deltaBanner,z);
			Instantiate(star);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape) && m_bCheckCallMenu == false)
			{
				m_bCheckCallMenu = true;
				Invoke("CloseTheDoor",0.5f);
				Invoke ("LoadMenu",1.0f);
				return;
			}
		}
	}
	
	void CloseTheDoor()
	{
		DoorControl._iStatus = 2;
	}
	
	void LoadMenu()
	{
		if(ButtonPlay._bPlay)
		{
			ButtonPlay._bPlay = false;
			ButtonPlay._bClose = false;
		}
		GamePlay._bPause = false;
		Application.LoadLevel("level");
	}
}
