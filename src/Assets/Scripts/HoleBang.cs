/*
 * Keeps the object fully drawn for four seconds, then fades its material alpha from 1 to 0 over
 * two seconds and destroys it.
 */
using UnityEngine;

public class HoleBang : MonoBehaviour {
	private float m_fTotalTime;
	private float m_fTimeLive = 4.0f;
	private float m_fTimeRemove = 2.0f;

	void Start () {
	}
	void Update () {
		m_fTotalTime += Time.deltaTime;

		if(m_fTotalTime >= m_fTimeLive)
		{
			m_fTimeRemove -= Time.deltaTime;
			Color colorAlpha = transform.renderer.material.color;
			colorAlpha.a = m_fTimeRemove / 2.0f;
			transform.renderer.material.color = colorAlpha;
		}

		if(m_fTimeRemove <= 0.0f)
		{
			Destroy(gameObject);
		}
	}
}
