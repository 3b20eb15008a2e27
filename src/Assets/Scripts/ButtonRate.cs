/*
 * Runs two effects. First, the left and right transforms repeatedly slide outward and fade out.
 * Second, a tap flashes the button's own alpha and then opens the store page. The slide runs for
 * m_fSpeed (0.7 s), then rests for m_fTimeLight (1 s), driven by SetMoveTrue and SetMoveFalse
 * scheduling each other. After a tap that is not a drag, LoadRate runs 0.3 s later: it restores
 * full alpha, opens the store page, stores 1 under "rate" in PlayerPrefs and clears both popup
 * flags. All input is ignored while Menu.isShowPopupAds is set.
 */
using UnityEngine;

public class ButtonRate : MonoBehaviour {
	public Transform left;
	public Transform right;
	private bool m_bMove;
	private float m_fTimeBegin;
	private bool _bDrag;
	private float _fMouseX;
	
	/// <summary>
	/// Rest x positions the two pieces snap back to whenever they are not sliding.
	/// </summary>
	private float m_fRightPosX = 83;
	private float m_fLeftPosX = -77;
	
	/// <summary>
	/// m_fTimeLight is the rest time and m_fSpeed is the slide duration, both in seconds, used as
	/// Invoke delays.
	/// </summary>
	private float m_fTimeLight = 1;
	private float m_fSpeed = 0.7f;
	
	private bool m_bIsBlack = true;
	private bool m_bRate;
	
	private float m_fTimeBeg;
	
	private float m_fSpe = 15;
	private float m_fMinAlpha = 0.1f;
	// Use this for initialization
	void Start () {
		SetMoveTrue();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0))
        {
			if(Mathf.Abs(Input.mousePosition.x- _fMouseX)>5)
			{
				_bDrag = true;			
			}
		}
		if(m_bMove)
		{
			m_fTimeBegin += Time.deltaTime;
			Color tempColor = right.transform.renderer.material.color;
			// m_fTimeBegin is reset in SetMoveTrue, so alpha reaches 0 after 0.7 s, when
			// SetMoveFalse fires. By then each piece has moved about 0.7 * 70 = 49 units.
			tempColor.a = Mathf.Lerp(1,0,m_fTimeBegin/m_fSpeed);
			right.transform.renderer.material.color = tempColor;
			Vector3 temp = right.transform.position;
			
			temp.x+=Time.deltaTime*70;
			right.transform.position = temp;
			
			tempColor = left.transform.renderer.material.color;
			tempColor.a = Mathf.Lerp(1,0,m_fTimeBegin/m_fSpeed);
			left.transform.renderer.material.color = tempColor;
			
			temp = left.transform.position;
			
			temp.x-=Time.deltaTime*70;
			left.transform.position = temp;
			
		}else
		{
			// Alpha is not touched here, so the pieces keep the alpha they ended the slide with
			// until the next slide restarts it from 1.
			Vector3 temp = right.transform.position;
			
			temp.x=m_fRightPosX;
			right.transform.position = temp;
			
			temp = left.transform.position;
			
			temp.x=m_fLeftPosX;
			left.transform.position = temp;
		}
		
		// m_bRate is set by a tap and cleared in LoadRate, so the flash lasts only the 0.3 s
		// before the store page opens.
		if(m_bRate)
		{
			if(m_bIsBlack == true)
			{
				m_fTimeBeg += Time.deltaTime;
	        	Color tempColor = transform.renderer.material.color;
				// With m_fSpe 15, each half of the flash takes about 0.067 s, dipping to 0.1.
				tempColor.a = Mathf.Lerp(1,m_fMinAlpha,m_fSpe*m_fTimeBeg);
	        	transform.renderer.material.color = tempColor;
			}else
			{
				m_fTimeBeg += Time.deltaTime;
	        	Color tempColor = transform.renderer.material.color;
				tempColor.a = Mathf.Lerp(m_fMinAlpha,1,m_fSpe*m_fTimeBeg);
	        	transform.renderer.material.color = tempColor;
			}
			
			if(transform.renderer.material.color.a == m_fMinAlpha)
			{
				m_bIsBlack = false;
				m_fTimeBeg =0;
			}else if(transform.renderer.material.color.a == 1)
	        {
	            m_bIsBlack = true;
	            m_fTimeBeg = 0;
	        }
		}
	}
	/// <summary>
	/// Start makes the first call, and each method then schedules the other, giving the repeating
	/// 0.7 s slide and 1 s rest.
	/// </summary>
	private void SetMoveTrue()
	{
		m_bMove = true;
		m_fTimeBegin = 0;
		Invoke("SetMoveFalse",m_fSpeed);
	}
	
	private void SetMoveFalse()
	{
		m_bMove = false;
		Invoke("SetMoveTrue",m_fTimeLight);
	}
	
	void OnMouseDown()
	{
		if(Menu.isShowPopupAds)
		{
			return;
		}
		transform.localScale *=1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
	
	void OnMouseUp()
	{
		if(Menu.isShowPopupAds)
		{
			return;
		}
		// Undoes the press enlargement only when the z scale is above 1, so a release without a
		// matching press does not shrink the button.
		if(transform.localScale.z>1)
		{
			transform.localScale /=1.2f;
		}
		if(_bDrag)
		{
			return;
		}
		m_bRate = true;
		Invoke("LoadRate",0.3f);	
		
		if(GamePlay._iSound == 1)
        {
                audio.Play();              
        }
	}
	
	/// <summary>
	/// Alpha is restored to 1 first so the button is not left partly faded after the flash stops.
	/// </summary>
	private void LoadRate()
	{
		m_bRate = false;
		Color tempColor = transform.renderer.material.color;
		tempColor.a = 1;
	    transform.renderer.material.color = tempColor;
		Application.OpenURL("market://details?id=com.example.gameone");
		PopupRate.isShow = false;	
		PlayerPrefs.SetInt("rate",1);
		GamePlay.isShowRate = false;
	}

}
