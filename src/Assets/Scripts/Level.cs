/*
 * Runs the level picker. On Start it loads the saved level index, clamped to 0–20, and lines up
 * the 21 level buttons 291 units apart so the current one sits at x = 0; it also loads each
 * level's star count. Each frame it shows the mission label and stars after a one-second delay,
 * and steps levels when another script sets _iPrevNext to -1 or 1. It also drags the buttons with
 * the mouse and snaps them back to the current level on release.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {
	public GameObject labelLevel;
	private Text uiLabelLevel;
	public static int _iPrevNext;
	public GUIStyle backStype;
	private float m_fMouseOffset;
	public Transform[] star = new Transform[3];
	private int[] m_iNumStar = new int[21];
	private float m_fTimeShowLabel = 1.0f;
	public Sprite[] bgsprite = new Sprite[21];
	private int m_iNumLevel = 21;
	public Transform[] buttonLevel = new Transform[21];
	public static int _iLevel = 0;
	void Start () 
	{
		transform.position = new Vector3 (0.0f, GamePlay.deltaBanner, 0.0f);
		// OpenTheDoor sets DoorControl._iStatus to 1 after half a second; while that status is 2,
		// the label stays empty.
		Invoke ("OpenTheDoor", 0.5f);

		_iLevel = PlayerPrefs.GetInt("level");
		if(_iLevel <0)
			_iLevel = 0;
		else if (_iLevel > 20)
			_iLevel = 20;
		// For example, a saved level of 3 puts button 0 at x = -873, which puts button 3 at x = 0.
		buttonLevel [0].transform.position = new Vector3 ( 0- _iLevel * 291 ,GamePlay.deltaBanner,0.0f);
		for(int i=1;i<m_iNumLevel;i++)
		{
			buttonLevel[i].transform.position = buttonLevel[0].transform.position + new Vector3(i*291,0.0f,0.0f);
		}
		GetComponent<SpriteRenderer>().sprite = bgsprite [_iLevel];

		uiLabelLevel = labelLevel.gameObject.GetComponent<Text>();

		for(int i=0; i<m_iNumLevel; i++)
		{
			string level_star = "star"+i.ToString();
			m_iNumStar[i] = PlayerPrefs.GetInt(level_star);
		}
		Invoke ("PlayMusic", 0.5f);
	}

	void PlayMusic()
	{
		audio.Play ();
	}

	void Update()
	{
		if(m_fTimeShowLabel > 0 || DoorControl._iStatus == 2)
		{
			m_fTimeShowLabel -= Time.deltaTime;
			uiLabelLevel.text = string.Empty;
		}
		else
		{
			if(_iLevel < m_iNumLevel)
			{
				uiLabelLevel.text = "Mission #" + (_iLevel+1).ToString();
			
				// A star count above 3 or below 0 matches no branch and leaves the stars as they
				// were last set.
				if(m_iNumStar[_iLevel] == 3)
				{
					star[0].transform.renderer.enabled = true;
					star[1].transform.renderer.enabled = true;
					star[2].transform.renderer.enabled = true;
				}
				else if(m_iNumStar[_iLevel] == 2)
				{
					star[0].transform.renderer.enabled = true;
					star[1].transform.renderer.enabled = true;
					star[2].transform.renderer.enabled = false;
				}
				else if(m_iNumStar[_iLevel] == 1)
				{
					star[0].transform.renderer.enabled = true;
					star[1].transform.renderer.enabled = false;
					star[2].transform.renderer.enabled = false;
				}
				else if(m_iNumStar[_iLevel] == 0)
				{
					star[0].transform.renderer.enabled = false;
					star[1].transform.renderer.enabled = false;
					star[2].transform.renderer.enabled = false;
				}
			}
			else if(_iLevel == m_iNumLevel)
			{
				uiLabelLevel.text = "Galaxy Defense 2";
			}
		}

		// _iPrevNext is reset before stepping, so each request moves exactly one level.
		if(_iPrevNext == -1)
		{
			_iPrevNext = 0;
			PrevLevel();
		}
		else if(_iPrevNext == 1)
		{
			_iPrevNext = 0;
			NextLevel();
		}

		if(Input.GetMouseButtonDown(0))
		{
			m_fMouseOffset = Input.mousePosition.x;
		}
		
		// Release throws away the drag offset and re-centres on _iLevel, so dragging alone never
		// changes the chosen level.
		if(Input.GetMouseButtonUp(0))
		{
			buttonLevel[0].transform.position = new Vector3 ( 0- _iLevel * 291 ,GamePlay.deltaBanner,0.0f);
			for(int i=1;i<m_iNumLevel;i++)
			{
				buttonLevel[i].transform.position = buttonLevel[0].transform.position + new Vector3(i*291,0.0f,0.0f);
			}
			GetComponent<SpriteRenderer>().sprite = bgsprite [_iLevel];
		}


		// dx is the horizontal mouse movement since the last recorded x; resetting the offset
		// after each move keeps the drag incremental.
		float dx = Input.mousePosition.x - m_fMouseOffset;
		if(Input.GetMouseButton(0))
		{
			if(dx !=0)
			{
				for(int i=0;i<m_iNumLevel;i++)
				{
					Vector3 temp = buttonLevel[i].transform.position;
					temp.x += dx;
					buttonLevel[i].transform.position = temp;
				}
				m_fMouseOffset = Input.mousePosition.x;
			}
		}

		if (GamePlay._iMusic == 1)
			audio.volume = 1.0f;
		else 
			audio.volume = 0.0f;
	}

	void NextLevel()
	{
		if(_iLevel <m_iNumLevel)
		{
			_iLevel ++;
			GetComponent<SpriteRenderer>().sprite = bgsprite [_iLevel];
			for(int i=0;i<m_iNumLevel;i++)
				buttonLevel[i].transform.position += new Vector3(-291,0.0f,0.0f);
		}
	}

	void OpenTheDoor()
	{
		DoorControl._iStatus = 1;
	}

	void PrevLevel()
	{
		if(_iLevel >0)
		{
			_iLevel --;
			GetComponent<SpriteRenderer>().sprite = bgsprite [_iLevel];
			for(int i=0;i<m_iNumLevel;i++)
				buttonLevel[i].transform.position += new Vector3(291,0.0f,0.0f);
		}
	}
	void OnMouseDown()
	{
		m_fMouseOffset = Input.mousePosition.x;
	}
}
