/*
 * Win-screen button that pulses its alpha and, when tapped without a drag, blinks fast, then holds
 * full alpha at 0.3s and closes the door at 0.5s. At 1.0s it clears pause, advances GamePlay._iMap
 * by one, resets the level and reloads the gameplay scene.
 */
using UnityEngine;

public class ButtonNextWin : MonoBehaviour {	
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
		// Mathf.Lerp clamps t at 1, so alpha reaches the end value exactly and this comparison
		// flips the fade direction.
		if(transform.renderer.material.color.a == m_fMinAlpha){
			m_bIsBlack = false;
			m_fTimeBegin = 0;
		}else if(transform.renderer.material.color.a ==1){
			m_bIsBlack = true;
			m_fTimeBegin = 0;
		}
	}
	
	void OnMouseDown()
    {
		transform.localScale = transform.localScale*1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
    
	void OnMouseUp(){
		
		// A press leaves z at 1.2, so only an enlarged button is shrunk back.
		if(transform.localScale.z >1){
			transform.localScale = transform.localScale/1.2f;
		}
		
		if(_bDrag){
			return;
		}
		// At speed 20 each blink half takes 0.05s until SetLight runs at 0.3s.
		m_fSpeed = 20f;
		m_fMinAlpha = 0.1f;
		Invoke("SetLight",0.3f);
		Invoke ("CloseTheDoor",0.5f);
		Invoke ("LoadLevel",1.0f);
	}
	
	void SetLight()
	{
		m_fSpeed = 1f;
		m_fMinAlpha = 1.0f;
	}
	
	void CloseTheDoor()
	{
		DoorControl._iStatus = 2;
	}
	
	void LoadLevel()
	{
		GamePlay._bPause = false;
		// The map index moves to the next level before ResetLevel runs and the scene reloads, so
		// the gameplay scene starts on that next level.
		GamePlay._iMap ++;
		GamePlay.ResetLevel();
		Application.LoadLevel("gameplay");
	}
}
