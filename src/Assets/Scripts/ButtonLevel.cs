/*
 * One entry in a horizontally scrolled level list. Each frame it sizes, fades and enables itself
 * by its distance from x = 0. While within 145 units it writes its level into Level._iLevel, so a
 * tap starts a level only if it is the one currently recorded there. Start shows a lock, unlock or
 * target icon by comparing the level against the saved "level" progress, and a chosen button
 * blinks fast, then holds full alpha while the door closes and the gameplay scene loads.
 */
using UnityEngine;

public class ButtonLevel : MonoBehaviour {	
	/// <summary>
	/// Level index shown by this button; 99 marks an entry that is always tappable when centred but
	/// never fades or sets Level._iLevel.
	/// </summary>
	public int _iType;
	int m_iLevel;
	bool _bDrag;
	float _fMouseX;
	
	float m_fTimeBegin;
	bool m_bChoose;

	public GameObject lockIconPrefab;
	public GameObject unlockIconPrefab;
	public GameObject targetIconPrefab;
	
	GameObject lockIcon;
	GameObject unlockIcon;
	GameObject targetIcon;
	
	bool m_bIsBlack = true;
	float m_fSpeed = 20.0f;
	float m_fMinAlpha = 0.3f;
	
	/// <summary>
	/// The three icons are created in Awake and parented to this button so they move and scale with
	/// it; Start only enables one of their renderers.
	/// </summary>
	void Awake() {
        lockIcon = (GameObject)Instantiate(lockIconPrefab);
        lockIcon.transform.parent = transform;

        unlockIcon = (GameObject)Instantiate(unlockIconPrefab);
        unlockIcon.transform.parent = transform;

        targetIcon = (GameObject)Instantiate(targetIconPrefab);
        targetIcon.transform.parent = transform;
        
    }
	// Use this for initialization
	
	void Start () {
		// Saved progress is clamped to 0..20, the range of levels the tap switch handles.
		m_iLevel = PlayerPrefs.GetInt("level");
		if(m_iLevel<0){
			m_iLevel=0;
		}else if(m_iLevel>20){
			m_iLevel=20;
		}

		// Example with saved progress 5: levels 0 to 4 show the unlock icon, level 5 the target
		// icon, and 6 and above the lock icon.
		if(_iType<m_iLevel) {
            unlockIcon.transform.renderer.enabled = true;
		}else if(_iType==m_iLevel)
		{
            targetIcon.transform.renderer.enabled = true;
		}
		else
		{
            lockIcon.transform.renderer.enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetMouseButton(0))
        {
            if(Mathf.Abs(Input.mousePosition.x-_fMouseX) >5)
			{
				_bDrag = true;
			}
        }
		// Distance is the absolute x, truncated to an int before the scale and alpha formulas.
		int _iDistance = Mathf.Abs((int)transform.position.x);
		if(_iDistance >=280){
			transform.localScale = new Vector3(0.7f,0.7f,1f);
		}else{
			// Scale runs from 1.0 at the centre down toward 0.7: at distance 0 it is 0.7 +
			// 0.3*291/291 = 1.0, and at 145 it is about 0.85.
			float _fScale = 0.7f + 0.3f*(291-_iDistance)/291;
			transform.localScale = new Vector3(_fScale,_fScale,1f);
		}
		// Only a button within 15 units of the centre and not beyond saved progress can be tapped,
		// which keeps off-centre or locked entries from taking clicks.
		if(_iDistance <15){
			if(_iType <=m_iLevel || _iType==99){
				transform.collider2D.enabled = true;
			}else{
				transform.collider2D.enabled = false;
			}
		}else{
			transform.collider2D.enabled = false;
		}
		
		if(99 > _iType){
			if(_iDistance<145){
				Color _colorLerp = transform.renderer.material.color;
				// Alpha falls from 1.0 at the centre to 0.4 at distance 145: at distance 72 it is
				// 0.4 + 0.6*73/145, about 0.70. Outside 145 it is fixed at 0.3.
				_colorLerp.a = 0.4f + 0.6f*(145-_iDistance)/145;
				SetAlpha(_colorLerp);
				// Each button within 145 units overwrites this shared value every frame, and
				// OnMouseUp compares against it before loading.
				Level._iLevel = _iType;
			}else{
				Color _colorLerp = transform.renderer.material.color;
				_colorLerp.a = 0.3f;		
				SetAlpha(_colorLerp);
			}
		}else if(_iType==99){
		}
		
		if(m_bChoose){
			if(m_bIsBlack){
				m_fTimeBegin+=Time.deltaTime;
				Color _colorLerp = transform.renderer.material.color;
				// Mathf.Lerp clamps its t at 1, so at speed 20 the alpha settles exactly on the
				// target after 0.05s; the equality tests below rely on that to reverse direction.
				_colorLerp.a = Mathf.Lerp(1.0f, m_fMinAlpha, m_fSpeed*m_fTimeBegin);
				transform.renderer.material.color = _colorLerp;
			}else{
				m_fTimeBegin+=Time.deltaTime;
				Color _colorLerp = transform.renderer.material.color;
				_colorLerp.a = Mathf.Lerp(m_fMinAlpha, 1.0f, m_fSpeed*m_fTimeBegin);
				transform.renderer.material.color = _colorLerp;
			}
			if(transform.renderer.material.color.a == m_fMinAlpha){
				m_bIsBlack = false;
				m_fTimeBegin = 0;
			}else if(transform.renderer.material.color.a ==1){
				m_bIsBlack = true;
				m_fTimeBegin = 0;
			}
		}
	}
	
	/// <summary>
	/// Applies the same colour to the button and all three icons so they fade together.
	/// </summary>
	void SetAlpha (Color color)
	{
		transform.renderer.material.color = color;
        lockIcon.transform.renderer.material.color = color;
        unlockIcon.transform.renderer.material.color = color;
        targetIcon.transform.renderer.material.color = color;
	}
	
	void OnMouseDown()
    {
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
    
	void OnMouseUp(){
		
		if(_bDrag){
			return;
		}
		// GamePlay.ResetLevel runs and the click sound plays on every tap, even when the level
		// check below fails and nothing loads.
		m_bChoose = true;
		GamePlay.ResetLevel();
		switch(_iType){
			case 0:
				// Each case only proceeds when this button is the level currently recorded in
				// Level._iLevel, then stores it as GamePlay._iMap. The blink stops at 0.3s, the
				// door closes at 0.5s and the scene loads at 1.0s.
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 1:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 2:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 3:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 4:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 5:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 6:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 7:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 8:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 9:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 10:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 11:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 12:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 13:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 14:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 15:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 16:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 17:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 18:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 19:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			case 20:
				if(Level._iLevel==_iType){
					GamePlay._iMap = _iType;
					Invoke("SetLight",0.3f);
					Invoke ("LoadGameplay",1.0f);
				}
				break;
			default:
				break;
		}
		
		if(GamePlay._iSound  == 1){
			audio.Play();
		}
	}
	
	/// <summary>
	/// With m_fMinAlpha set to 1, both Lerp directions end at 1, so the blink stops at full alpha.
	/// </summary>
	void SetLight()
	{
		m_fMinAlpha = 1.0f;
		Invoke ("CloseTheDoor",0.2f);
	}
	
	void CloseTheDoor()
	{
		DoorControl._iStatus = 2;
	}
	
	void LoadGameplay()
	{
		Application.LoadLevel("gameplay");
	}
}
