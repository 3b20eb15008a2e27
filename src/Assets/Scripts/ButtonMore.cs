/*
 * Button that pulses its alpha like the other menu buttons and, when tapped, opens a store search
 * link. Taps are ignored while a rating prompt or popup ad is up. A tap blinks the button fast for
 * 0.5s; at that point the link opens and the normal pulse speed is restored.
 */
using UnityEngine;

public class ButtonMore : MonoBehaviour {	
	bool _bDrag;
	float _fMouseX;
	
	float m_fTimeBegin;
	bool m_bIsBlack = true;
	float m_fSpeed = 1.0f;
	float m_fMinAlpha = 0.3f;
	// Use this for initialization
	void Start () {
		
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
		if(m_bIsBlack){
			m_fTimeBegin+=Time.deltaTime;
			Color _colorLerp = transform.renderer.material.color;
			_colorLerp.a = Mathf.Lerp(1.0f, m_fMinAlpha, m_fSpeed*m_fTimeBegin);
			transform.renderer.material.color = _colorLerp;
		}else{
			m_fTimeBegin+=Time.deltaTime;
			Color _colorLerp = transform.renderer.material.color;
			_colorLerp.a = Mathf.Lerp(m_fMinAlpha, 1.0f, m_fSpeed*m_fTimeBegin);
			transform.renderer.material.color = _colorLerp;
		}
		// Alpha lands exactly on an end value because Lerp clamps t at 1, so these equality tests
		// flip the fade direction.
		if(transform.renderer.material.color.a == m_fMinAlpha){
			m_bIsBlack = false;
			m_fTimeBegin = 0;
		}else if(transform.renderer.material.color.a ==1){
			m_bIsBlack = true;
			m_fTimeBegin = 0;
		}
	}
	
	void OnMouseDown(){
		if(GamePlay.isShowRate || Menu.isShowPopupAds){
			return;
		}
		transform.localScale = transform.localScale*1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
    
	void OnMouseUp(){
		// The same guard as OnMouseDown keeps a release from acting on a press that was ignored.
		if(GamePlay.isShowRate || Menu.isShowPopupAds){
			return;
		}
		if(transform.localScale.z >1){
			transform.localScale = transform.localScale/1.2f;
		}
		
		if(_bDrag){
			return;
		}
		m_fSpeed = 20f;
		m_fMinAlpha = 0.1f;
		Invoke ("LoadMore",0.5f);
		// Both timers fire at 0.5s, so the slow 1s pulse between 0.3 and 1 resumes as the link
		// opens.
		Invoke("ResetSpeed",0.5f);
		if(GamePlay._iSound  == 1){
			audio.Play();
		}
	}
	
	void ResetSpeed()
	{
		m_fSpeed = 1.0f;
		m_fMinAlpha = 0.3f;
	}
	
	void LoadMore(){
		Application.OpenURL ("market://search?q=pub:ExampleStudio");
	}
}
