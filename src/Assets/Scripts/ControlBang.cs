using UnityEngine;

public class ControlBang : MonoBehaviour {

	public float _fTimeBang;
	private float	m_fTotalTime = 0;
	
	// Use this for initialization
	void Start () 
	{
		// Bang sound is muted when the sound setting is 0.
		if(GamePlay._iSound == 0) 
		{	
			transform.audio.enabled = false;	
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_fTotalTime += Time.deltaTime;
		// The object destroys itself after _fTimeBang seconds.
		if(m_fTotalTime >= _fTimeBang)
		{
			Destroy(gameObject);
		}
	}
}
