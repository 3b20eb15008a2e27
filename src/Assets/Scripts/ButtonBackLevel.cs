/*
 * Back button that leaves the current scene for the menu, either when tapped without a horizontal
 * drag or when the Escape key is pressed. Either path sets DoorControl._iStatus to 2 after 0.3s
 * and loads "menu" 0.5s after that.
 */
using UnityEngine;

public class ButtonBackLevel : MonoBehaviour {	
	bool _bDrag;
	float _fMouseX;
	
	float m_fTimeBegin;
	bool m_bIsBlack = true;
	float m_fSpeed = 1.0f;
	float m_fMinAlpha = 0.3f;
	// Use this for initialization
	void Start () {
		Color colorLerp = gameObject.GetComponent<SpriteRenderer> ().renderer.material.color;
        renderer.material.color = colorLerp;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			MenuCallBack();
			if(GamePlay._iSound  == 1){
				audio.Play();
			}
			return;
		}
		
		// A drag is any held-button movement of more than 5 pixels in x from the press point, so a
		// swipe that starts on the button does not activate it.
		if(Input.GetMouseButton(0))
        {
            if(Mathf.Abs(Input.mousePosition.x-_fMouseX) >5)
			{
				_bDrag = true;
			}
        }
	}
	
	void OnMouseDown()
    {
		transform.localScale = transform.localScale*1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
    
	void OnMouseUp(){
		
		// A drag undoes the 1.2x press enlargement; a real tap skips that, since the scene is
		// about to be replaced.
		if(_bDrag){
			transform.localScale = transform.localScale/1.2f;
			return;
		}
		MenuCallBack();
		if(GamePlay._iSound  == 1){
			audio.Play();
		}
	}
	
	void MenuCallBack()
	{
		m_fSpeed = 20f;
		m_fMinAlpha = 0.1f;
		Invoke ("CloseTheDoor",0.3f);
	}
	
	void CloseTheDoor()
	{
		DoorControl._iStatus = 2;
		Invoke ("loadMenu",0.5f);
	}
	
	void loadMenu ()
	{
		// Clears the play and close flags on ButtonPlay so that menu state starts fresh after the
		// scene reload.
		if(ButtonPlay._bPlay){
			ButtonPlay._bPlay = false;
			ButtonPlay._bClose = false;
		}
		Application.LoadLevel("menu");
	}
}
