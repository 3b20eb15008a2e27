/*
 * Pulses the object's alpha between 1 and 0.3. SetLight and SetDark re-invoke each other, so the
 * object is held opaque for five seconds and then pulses for half a second; it pulses the whole
 * time while ButtonPlay._bPlay is true.
 */
using UnityEngine;

public class ImagePlay : MonoBehaviour {
	private float m_fTimeBegin;
	private bool m_bLight = true;
	private bool m_bIsBlack = true;
	private float m_fTimeLight = 5.0f;
	private float m_fSpeed = 30.0f;
	private float m_fMinAlpha = 0.3f;

	void Start () {
		SetLight();
	}
	void Update () {
		if(m_bLight == true && ButtonPlay._bPlay == false)
		{
			Color colorAlpha = transform.renderer.material.color;
			colorAlpha.a = 1.0f;
			transform.renderer.material.color = colorAlpha;
		}
		else
		{
			if(m_bIsBlack == true)
			{
				m_fTimeBegin += Time.deltaTime;
				Color colorAlpha = transform.renderer.material.color;
				// With m_fSpeed at 30, Lerp clamps t after about a thirtieth of a second, so alpha
				// stays at its end value, and the checks below compare against that value to
				// reverse direction.
				colorAlpha.a = Mathf.Lerp(1.0f, m_fMinAlpha, m_fSpeed * m_fTimeBegin);
				transform.renderer.material.color = colorAlpha;
			}
			else
			{
				m_fTimeBegin += Time.deltaTime;
				Color colorAlpha = transform.renderer.material.color;
				colorAlpha.a = Mathf.Lerp(m_fMinAlpha, 1.0f, m_fSpeed * m_fTimeBegin);
				transform.renderer.material.color = colorAlpha;
			}

			if(transform.renderer.material.color.a == m_fMinAlpha)
			{
				m_bIsBlack = false;
				m_fTimeBegin = 0.0f;
			}
			else if(transform.renderer.material.color.a == 1.0f)
			{
				m_bIsBlack = true;
				m_fTimeBegin = 0.0f;
			}
		}
	}
	void SetLight()
	{
		m_bLight = true;
		Invoke("SetDark",m_fTimeLight);
	}
	void SetDark()
	{
		m_bLight = false;
		Invoke("SetLight",m_fTimeLight/10.0f);
	}
}
