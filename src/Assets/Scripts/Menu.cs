/*
 * Restores the music and sound flags (default 1) and keeps the screen awake at 60 fps. After half
 * a second it opens the door and starts the music, which is muted while music is off.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public static bool isShowPopupAds;

	static bool isGameStart = false;

	void Start () 
	{
		transform.position = new Vector3 (0.0f, GamePlay.deltaBanner, 0.0f);

		GamePlay._iMusic = PlayerPrefs.GetInt("music", 1);
		GamePlay._iSound = PlayerPrefs.GetInt("sound", 1);
		// Because isGameStart is static, the first menu load skips the rate popup; later loads
		// show it unless rate is saved as 1.
		if(isGameStart && PlayerPrefs.GetInt("rate") != 1)
		{
			GamePlay.isShowRate = true;
			GameObject popup = Resources.Load("popup_rate") as GameObject;
			popup.transform.position = new Vector3 (0.0f, GamePlay.deltaBanner, 0.0f);
			Instantiate(popup);
		}
		isGameStart = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;

		Invoke ("OpenTheDoor", 0.5f);
		Invoke ("PlayMusic", 0.5f);

	}

	void PlayMusic()
	{
		audio.Play ();
	}

	void Update () 
	{
		if (GamePlay._iMusic == 1)
			audio.volume = 1.0f;
		else 
			audio.volume = 0.0f;
	}

	void OpenTheDoor()
	{
		DoorControl._iStatus = 1;
	}
}
