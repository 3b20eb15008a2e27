/*
 * Handles clicks on the upgrade panel buttons for the artillery piece held in the static curArt.
 * OnMouseDown snapshots that piece and its position, then typeButton routes the click to an
 * upgrade, a sell or a special upgrade, each chosen by Upgrade.typeArti. An upgrade checks
 * GamePlay._iTotalMoney against a price and spawns an ani_upgrade effect at the piece. After 0.5 s
 * an upgradeN method destroys the snapshotted piece and spawns the ArtilleryN prefab in its place.
 * Selling destroys the piece at once and adds half its price to the money.
 */
using UnityEngine;

public class UpgradeDetail : MonoBehaviour {

	/// <summary>
	/// Which action this button runs: 0 upgrades, 1 sells, 2 runs the special upgrade; any other
	/// value makes a click do nothing.
	/// </summary>
	public int typeButton;
	/// <summary>
	/// Static, so every button instance acts on the same selected piece; clicks are ignored while
	/// it is null.
	/// </summary>
	public static Transform curArt = null;
	
	/// <summary>
	/// Position of the piece captured at click time; the effect and the replacement artillery both
	/// spawn here.
	/// </summary>
	Vector3 pos;
	/// <summary>
	/// Piece captured at click time. The upgradeN methods run 0.5 s later through Invoke and
	/// destroy this one rather than curArt, so a change of selection during the delay does not
	/// redirect the swap.
	/// </summary>
	Transform pressedArt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		// Both the panel flag and a selection are required; without the null check the reads of
		// curArt below would throw.
		if(!Upgrade.isCall || curArt == null)
		{
			return;
		}
		pressedArt = curArt;
		pos = curArt.transform.position;
		switch(typeButton){
		case 0:
			pressButton0 ();
			break;
		case 1:
			pressButton1 ();
			break;
		case 2:
			pressButton2 ();
			break;
		}
		
	}
	
	void pressButton0(){
		//Upgrade
		int typeArti = Upgrade.typeArti;
		// Maps typeArti to the next tier. Cases 0 to 3 use indexes 3 to 6, cases 4 to 10 use 8 to
		// 14, 13 uses 15, 15 uses 16 and 16 uses 17. Index 7 is skipped here and used by
		// pressButton2. Other values do nothing. For example, typeArti 4 checks _iPrice[8] and
		// schedules upgrade8.
		switch(typeArti)
		{
		case 0://2 -> 3
			// Only compares the balance with the price; when it is short, no effect plays and
			// nothing is scheduled.
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[3])
			{
				// Setting position on the loaded prefab before Instantiate makes the new clone
				// start at pos.
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				// The string must match a method name in this class exactly; Invoke delays the
				// swap by 0.5 s while the effect plays.
				Invoke("upgrade3",0.5f);
			}
			break;
		case 1://3 -> 4
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[4])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade4",0.5f);
			}
			break;
		case 2://4 -> 5
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[5])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade5",0.5f);
			}
			break;
		case 3:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[6])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade6",0.5f);
			}
			break;
		case 4:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[8])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade8",0.5f);
			}
			break;
		case 5:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[9])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade9",0.5f);
			}
			break;
		case 6:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[10])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade10",0.5f);
			}
			break;
		case 7:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[11])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade11",0.5f);
			}
			break;
		case 8:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[12])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade12",0.5f);
			}
			break;
		case 9:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[13])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade13",0.5f);
			}
			break;
		case 10:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[14])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade14",0.5f);
			}
			break;
		case 13:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[15])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade15",0.5f);
			}
			break;
		case 15:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[16])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade16",0.5f);
			}
			break;
		case 16:
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[17])
			{
				GameObject ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade17",0.5f);
			}
			break;
		default:
			break;
		}
	}
	
	void pressButton1(){
		//Remove
		int typeArti = Upgrade.typeArti;
		// Each case from 0 to 17 does the same thing: destroy the selected piece and refund half
		// of _iPrice[typeArti] using integer division, so a price of 75 returns 37. Other values
		// leave the piece and the money unchanged.
		switch(typeArti)
		{
		case 0:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 1:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 2:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 3:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 4:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 5:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 6:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 7:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 8:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 9:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 10:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 11:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 12:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 13:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 14:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 15:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 16:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		case 17:
			Destroy(curArt.gameObject);
			GamePlay._iTotalMoney += GamePlay._iPrice[typeArti]/2;
			break;
		default:
			break;
		}
	}
	
	void pressButton2(){
		//Special
		int typeArti = Upgrade.typeArti;
		GameObject ani;
		// Only typeArti 3 has a special upgrade, checked against _iPrice[7]; every other value
		// does nothing.
		switch(typeArti)
		{
		case 3: //Art6 -> Art7
			if(GamePlay._iTotalMoney >= GamePlay._iPrice[7])
			{
				ani = Resources.Load("ani_upgrade") as GameObject;
				ani.transform.position = pos;
				Instantiate(ani);
				Invoke("upgrade7",0.5f);
			}
			break;
		}
	}
	
	/// <summary>
	/// Destroys the piece captured at click time, then spawns the Artillery3 prefab at the captured
	/// position; upgrade4 through upgrade17 follow the same steps with their own prefab.
	/// </summary>
	void upgrade3(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery3") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade4(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery4") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade5(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery5") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade6(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery6") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	/// <summary>
	/// Scheduled only by pressButton2.
	/// </summary>
	void upgrade7(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery7") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade8(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery8") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade9(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery9") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade10(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery10") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade11(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery11") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade12(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery12") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade13(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery13") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade14(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery14") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade15(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery15") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	void upgrade16(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery16") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
	
	/// <summary>
	/// Reached from pressButton0 when typeArti is 16.
	/// </summary>
	void upgrade17(){
		Destroy(pressedArt.gameObject);
		GameObject art = Resources.Load("Artillery17") as GameObject;
		art.transform.position = pos;
		Instantiate(art);
	}
}
