/*
 * Next button that pulses its alpha between 0.3 and 1 at a fixed rate and, when tapped without a
 * drag, sets Level._iPrevNext to 1 for other code to read. Because m_bIsBlack starts false, the
 * first phase fades in from 0.3.
 */
using UnityEngine;

public class ButtonNextLevel : MonoBehaviour {
	bool _bDrag;
	float _fMouseX;
	
	bool m_bIsBlack;
	float m_fTimeBegin;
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
			// With a rate of 0.7, Lerp's t reaches 1 after about 1.43s, so each half of the pulse
			// takes that long before alpha lands exactly on its end value.
			_colorLerp.a = Mathf.Lerp(1.0f, 0.3f, 0.7f*m_fTimeBegin);
			transform.renderer.material.color = _colorLerp;
		}else{
			m_fTimeBegin+=Time.deltaTime;
			Color _colorLerp = transform.renderer.material.color;
			_colorLerp.a = Mathf.Lerp(0.3f, 1.0f, 0.7f*m_fTimeBegin);
			transform.renderer.material.color = _colorLerp;
		}
		if(transform.renderer.material.color.a == 0.3f){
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
		// Scale is divided on every release, including drags, matching the multiply done on every
		// press.
		transform.localScale = transform.localScale/1.2f;
		if(_bDrag){
			return;
		}
		Level._iPrevNext = 1;
		if(GamePlay._iSound  == 1){
			audio.Play();
		}
	}
}
