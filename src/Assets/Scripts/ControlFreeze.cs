using UnityEngine;

public class ControlFreeze : MonoBehaviour {

	public int _iType;
	private float m_fTotalTime = 0;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_fTotalTime += Time.deltaTime;
		// Lifetime comes from GamePlay.m_fFreeze, indexed by _iType.
		if(m_fTotalTime >= GamePlay.m_fFreeze[_iType])
		{
			Destroy(gameObject);
		}
	}
}
