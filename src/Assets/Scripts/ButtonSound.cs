/*
 * A sound on/off toggle. Each frame it shows onSprite when GamePlay._iSound is 1 and offSprite
 * otherwise. A tap that is not a drag flips _iSound between 1 and 0 and saves it under "sound" in
 * PlayerPrefs. Press and release scale the button by 1.2 and back.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour {
	public Sprite onSprite;
	public Sprite offSprite;
	
	private bool _bDrag;
	private float _fMouseX;
	
	private float m_fTimeBegin;
	private bool m_bIsBlack = true;
	
	private float m_fSpeed = 1;
	private float m_fMinAlpha = 0.3f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetMouseButton(0))
        {
			if(Mathf.Abs(Input.mousePosition.x- _fMouseX)>5)
			{
				_bDrag = true;			
			}
		}
		if(GamePlay._iSound == 1)
		{
			transform.GetComponent<SpriteRenderer>().sprite = onSprite;
		}else
		{
			transform.GetComponent<SpriteRenderer>().sprite = offSprite;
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
		// Shrinks only when the z scale is above 1, so the press enlargement is undone once.
		if(transform.localScale.z>1)
		{
			transform.localScale /=1.2f;
		}
		if(_bDrag)
		{
			return;
		}
		m_fSpeed = 20;
		m_fMinAlpha = 0.1f;
		OnOffMusic();
		// This check runs after the toggle, so the click plays only on the tap that has just
		// switched sound off.
		if(GamePlay._iSound == 0)
        {
                audio.Play();              
        }
	}
	private void ResetSpeed()
	{
		m_fSpeed = 1;
		m_fMinAlpha =0.3f;
	}
	private	void OnOffMusic()
	{
		// Any value other than 1 counts as off and is switched to 1.
		if(GamePlay._iSound == 1)
		{
			GamePlay._iSound = 0;
			PlayerPrefs.SetInt("sound",0);
		}else
		{
			GamePlay._iSound = 1;
			PlayerPrefs.SetInt("sound",1);
		}
	}
}
