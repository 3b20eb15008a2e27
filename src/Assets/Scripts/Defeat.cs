/*
 * Defeat screen: plays music if enabled; on Android the back key closes the doors after 0.5 s and
 * loads the "level" scene after 1 s.
 */
using UnityEngine;

public class Defeat : MonoBehaviour {

	
	// Use this for initialization
	void Start () 
	{
		if (GamePlay._iMusic == 1) audio.Play();
	}
	/// <summary>
	/// Keeps a held key from scheduling the exit more than once.
	/// </summary>
	private bool	m_bCheckCallMenu = false;
	// Update is called once per frame
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape) && m_bCheckCallMenu == false) 
			{
				m_bCheckCallMenu = true;
				Invoke("CloseTheDoor",0.5f);
				Invoke("LoadMenu",1f);
			}
		}
	}
	private void CloseTheDoor()
	{
		DoorControl._iStatus = 2;
	}
	private void LoadMenu()
	{
		if (ButtonPlay._bPlay == true)
		{
			ButtonPlay._bPlay = false;
			ButtonPlay._bClose = false;
		}
		GamePlay._bPause = false;
		Application.LoadLevel("level");

	}
}
