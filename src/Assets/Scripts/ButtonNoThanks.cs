/*
 * Pulses this sprite's alpha up and down every frame, and closes the rate popup on a tap or on the
 * Escape key. Pressing enlarges the button by 1.2. A release after a horizontal drag of more than
 * 5 pixels only undoes that enlargement. Otherwise MenuCallBack makes the pulse flash faster and,
 * 0.3 seconds later, NoThanks clears the static flags PopupRate.isShow and GamePlay.isShowRate.
 */
using UnityEngine;

public class ButtonNoThanks : MonoBehaviour {
	
	private bool _bDrag;
	private float _fMouseX;
	
	private float m_fTimeBegin;
	private bool m_bIsBlack = true;
	
	private float m_fSpeed = 1;
	private float m_fMinAlpha = 0.3f;
	
	// Use this for initialization
	void Start () {
		Color tempColor = gameObject.GetComponent<SpriteRenderer>().renderer.material.color;
		renderer.material.color = tempColor;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// The Escape path plays the click and returns before the alpha pulse, so the pulse
			// skips this frame.
			MenuCallBack();
			
			if(GamePlay._iSound == 1)
            {
                audio.Play();              
            }
			
			return;
		}
		
		if(Input.GetMouseButton(0))
        {
			// The press position is recorded in OnMouseDown, so moving more than 5 pixels sideways
			// while held turns the release into a drag.
			if(Mathf.Abs(Input.mousePosition.x- _fMouseX)>5)
			{
				_bDrag = true;			
			}
		}
		
		if(m_bIsBlack == true)
		{
			m_fTimeBegin += Time.deltaTime;
        	Color tempColor = transform.renderer.material.color;
			// Mathf.Lerp clamps t to 0..1, so with m_fSpeed 1 a half-cycle lasts 1 second. For
			// example, after 0.5 s alpha is 1 + (0.3 - 1) * 0.5 = 0.65.
			tempColor.a = Mathf.Lerp(1,m_fMinAlpha,m_fSpeed*m_fTimeBegin);
        	transform.renderer.material.color = tempColor;
		}else
		{
			m_fTimeBegin += Time.deltaTime;
        	Color tempColor = transform.renderer.material.color;
			tempColor.a = Mathf.Lerp(m_fMinAlpha,1,m_fSpeed*m_fTimeBegin);
        	transform.renderer.material.color = tempColor;
		}
		
		// Reaching either end flips the direction and restarts the timer, so the next half starts
		// from t = 0.
		if(transform.renderer.material.color.a == m_fMinAlpha)
		{
			m_bIsBlack = false;
			m_fTimeBegin =0;
		}else if(transform.renderer.material.color.a == 1)
        {
            m_bIsBlack = true;
            m_fTimeBegin = 0;
        }		
	}
	
	void OnMouseDown()
	{
		transform.localScale *=1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
	
	void OnMouseUp()
	{
		if(_bDrag)
		{
			transform.localScale /=1.2f;
			return;
		}
		
		MenuCallBack();		
		
		if(GamePlay._iSound == 1)
        {
                audio.Play();              
        }
	}
	
	void MenuCallBack()
	{
		// At speed 20 each half-cycle takes about 0.05 s and dips to 0.1, giving a quick flash
		// until NoThanks runs.
		m_fSpeed = 20;
		m_fMinAlpha = 0.1f;
		Invoke("NoThanks",0.3f);
	}
	
	void NoThanks()
	{
		PopupRate.isShow = false;
		GamePlay.isShowRate = false;
	}
}
