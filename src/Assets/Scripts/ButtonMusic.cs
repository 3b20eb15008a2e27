/*
 * Music toggle button whose sprite follows the global GamePlay._iMusic flag, redrawn every frame
 * so that changes made elsewhere show at once. A tap without a drag flips the flag and saves it
 * under "music" in PlayerPrefs.
 */
using UnityEngine;

public class ButtonMusic : MonoBehaviour {	
	public Sprite onSprite;
	public Sprite offSprite;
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
		// Any value other than 1 shows the off sprite.
		if(GamePlay._iMusic == 1){
			transform.GetComponent<SpriteRenderer>().sprite = onSprite;
		}else{
			transform.GetComponent<SpriteRenderer>().sprite = offSprite;
		}
	}
	
	void OnMouseDown()
    {
		transform.localScale = transform.localScale*1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
    
	void OnMouseUp(){
		
		// Only a button enlarged to z 1.2 by a press is shrunk back.
		if(transform.localScale.z >1){
			transform.localScale = transform.localScale/1.2f;
		}
		
		if(_bDrag){
			return;
		}
		m_fSpeed = 20f;
		m_fMinAlpha = 0.1f;
		OnOffMusic();
		if(GamePlay._iSound  == 1){
			audio.Play();
		}
	}
	
	void ResetSpeed()
	{
		m_fSpeed = 1.0f;
		m_fMinAlpha = 0.3f;
	}
	
	void OnOffMusic(){
		// The toggle writes 0 or 1, so a stored value other than 1 is treated as off and becomes 1
		// on the next tap.
		if (GamePlay._iMusic == 1) {
			GamePlay._iMusic = 0;
			PlayerPrefs.SetInt("music",0);
		}else{
			GamePlay._iMusic = 1;
			PlayerPrefs.SetInt("music",1);
		}
	}
}
