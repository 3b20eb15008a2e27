/*
 * Button that opens an external page link when tapped. It ignores presses while a rating prompt or
 * a popup ad is showing, and a drag of more than 5 pixels in x cancels the tap.
 */
using UnityEngine;

public class ButtonFB : MonoBehaviour {	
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
	}
	
	void OnMouseDown(){
		if(GamePlay.isShowRate || Menu.isShowPopupAds){
			return;
		}
		transform.localScale = transform.localScale*1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
    
	void OnMouseUp(){
		if(GamePlay.isShowRate || Menu.isShowPopupAds){
			return;
		}
		// Local z is 1 at rest and 1.2 after a press, so dividing only when z exceeds 1 restores
		// the size without shrinking a button that was never enlarged.
		if(transform.localScale.z >1){
			transform.localScale = transform.localScale/1.2f;
		}
		
		if(_bDrag){
			return;
		}
		m_fSpeed = 20f;
		m_fMinAlpha = 0.1f;
		LoadFB();
		
		if(GamePlay._iSound  == 1){
			audio.Play();
		}
	}
	
	void ResetSpeed()
	{
		m_fSpeed = 1.0f;
		m_fMinAlpha = 0.3f;
	}
	
	void LoadFB(){
		Application.OpenURL ("fb://page/000000000000000");
	}
}
