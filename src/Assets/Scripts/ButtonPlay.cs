/*
 * A start button that ignores input while the rate popup or the ads popup is showing. A tap that
 * is not a drag sets the static ButtonPlay._bPlay. At 0.5 s it sets DoorControl._iStatus to 2, and
 * at 1.0 s it loads the scene "level", so the door step runs before the scene change.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {
	private bool _bDrag;
	private float _fMouseX;
	public static bool _bPlay =false;
	public static bool _bClose;
	
	public GameObject buttonText;
	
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
	}
	
	void OnMouseDown()
	{
		if(GamePlay.isShowRate || Menu.isShowPopupAds)
		{
			return;
		}
		// Enlarges buttonText, not this object, to 1.2 times this object's scale.
		buttonText.transform.localScale = transform.localScale*1.2f;
		_bDrag = false;
		_fMouseX = Input.mousePosition.x;
	}
	
	void OnMouseUp()
	{
		if(GamePlay.isShowRate || Menu.isShowPopupAds)
		{
			return;
		}
		// Shrinks the text only while its z scale is above 1, so a release without a matching
		// press leaves the text's scale as it is.
		if(buttonText.transform.localScale.z>1)
		{
			buttonText.transform.localScale = buttonText.transform.localScale/1.2f;
		}
		
		// A drag still gets the text shrunk above but skips the action.
		if(_bDrag)
		{
			return;
		}
		_bPlay = true;
		Invoke("CloseTheDoor",0.5f);
		Invoke("LoadLevel",1.0f);	
		
		if(GamePlay._iSound == 1)
        {
                audio.Play();              
        }
	}
	private void CloseTheDoor()
	{
		DoorControl._iStatus =2;
		
	}
	private void LoadLevel()
	{
		
		Application.LoadLevel("level");
	}	
}
