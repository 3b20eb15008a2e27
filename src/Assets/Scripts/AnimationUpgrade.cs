using UnityEngine;

public class AnimationUpgrade : MonoBehaviour {
	float m_fTotalTime;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		m_fTotalTime += Time.deltaTime;
		if(m_fTotalTime >= 0.8f){
			Destroy(this.gameObject);
		}
	}
}
