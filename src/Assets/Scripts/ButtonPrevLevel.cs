/*
 * Pulses its own alpha between 1 and 0.3 at a fixed rate of 0.7, so each half-cycle takes about
 * 1.43 s. A tap that is not a drag sets Level._iPrevNext to -1 and plays the click.
 */
using UnityEngine;

public class ButtonPrevLevel : MonoBehaviour {
	private bool _bDrag;
	private float _fMouseX;
	
	private float m_fTimeBegin;
	private bool m_bIsBlack = true;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0))
        {
			if(Mathf.Abs(Input.mousePosition.x- _fMouseX)>5)
			{
				_bDrag = true;			
			}
		}
		
		if(m_bIsBlack == true)
		{
			m_fTimeBegin += Time.deltaTime;
        	Color tempColor = transform.renderer.material.color;
			// For example, after 1 s alpha is 1 + (0.3 - 1) * 0.7 = 0.51. Lerp clamps t at 1, so
			// alpha stays at 0.3 until the flip below.
			tempColor.a = Mathf.Lerp(1,0.3f,0.7f*m_fTimeBegin);
        	transform.renderer.material.color = tempColor;
		}else
		{
			m_fTimeBegin += Time.deltaTime;
        	Color tempColor = transform.renderer.material.color;
			tempColor.a = Mathf.Lerp(0.3f,1,0.7f*m_fTimeBegin);
        	transform.renderer.material.color = tempColor;
		}
		
		if(transform.renderer.material.color.a == 0.3f)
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
		// Unlike the other buttons, the scale is divided without checking it was enlarged first.
		transform.localScale /=1.2f;
		if(_bDrag)
		{
			return;
		}
		Level._iPrevNext = -1;		
		
		if(GamePlay._iSound == 1)
        {
                audio.Play();              
        }
	}
}
