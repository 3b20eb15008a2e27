/*
 * A shop button for the tower at index numButton. Each frame it shows at full alpha when
 * GamePlay._iTotalMoney covers GamePlay._iPrice[numButton], and at 0.5 otherwise. A press while
 * not paused sets GamePlay.move to 2. If the player can afford it, the press also spawns the
 * prefab "Artillery0", "Artillery1" or "Artillery2" at x = 1000 and sets GamePlay.isTouchButton.
 */
using UnityEngine;

public class ButtonShop : MonoBehaviour {
	
	public int numButton;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Color tempColor = transform.renderer.material.color;
		
		// numButton must be a valid index into GamePlay._iPrice, or this lookup fails every frame.
		if(GamePlay._iTotalMoney >= GamePlay._iPrice[numButton])
		{
			tempColor.a =  1;
		}else
		{
			tempColor.a = 0.5f;	
		}
		transform.renderer.material.color = tempColor;
	}
	
	void OnMouseDown()		
	{
		if(GamePlay._bPause)
		{
			return;
		}
		// This is set on every press not blocked by pause, even when the tower cannot be afforded
		// or numButton is not 0, 1 or 2.
		GamePlay.move = 2;
		
		switch(numButton)
		{
			case 0:
				if(GamePlay._iTotalMoney>=GamePlay._iPrice[0])
				{
					GameObject tower = Resources.Load("Artillery0") as GameObject;
					// The position is set on the prefab before Instantiate, so the copy starts at
					// x = 1000. No money is taken here.
					tower.transform.position = new Vector3(1000,0,0);
					Instantiate(tower);
					GamePlay.isTouchButton = true;
				}
				break;
			case 1:
				if(GamePlay._iTotalMoney>=GamePlay._iPrice[1])
				{
					GameObject tower = Resources.Load("Artillery1") as GameObject;
					tower.transform.position = new Vector3(1000,0,0);
					Instantiate(tower);
					GamePlay.isTouchButton = true;
				}
				break;
			case 2:
				if(GamePlay._iTotalMoney>=GamePlay._iPrice[2])
				{
					GameObject tower = Resources.Load("Artillery2") as GameObject;
					tower.transform.position = new Vector3(1000,0,0);
					Instantiate(tower);
					GamePlay.isTouchButton = true;
				}
				break;
		}
	}
}
