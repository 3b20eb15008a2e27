/*
 * Runs one mission: Start sizes the tank wave from the static map index, and each unpaused frame
 * Update sends tanks on a timer, mirrors the static circle fields onto cycle and checks for the
 * end. Its static fields are shared with other scripts and outlive scene loads, and ResetLevel
 * sets the per-mission ones back.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour {
	public static int _iSound = 1;
	public static int _iMusic = 1;
	public static bool _bPause;
	public static int _iMap;
	public static int _iTotalMoney;
	public static int _iCountTankBase;
	public static bool isShowRate;
	public static float deltaBanner = 0;
	public static int move;
	public static int shop;
	public static bool isTouchButton;
	public static bool isCycle;
	public static Vector3 posCycle;
	public static Vector3 scale;
	public static List<GameObject> tanks = new List<GameObject>();
	public static float _fTimeTank13;
	public static float _fTimeTank14;
	public static float _fTimeTank15;
	
	// per artillery type 0-17, which is also the type of its bullets
	public static int[] _iPrice = {100, 120, 150, 200, 220, 260, 320, 350, 340, 400, 450, 500, 480, 550, 600, 650, 750, 900};
	public static float[] m_fRange = {150f, 140f, 170f, 165f, 155f, 185f, 180f, 130f, 170f, 200f, 195f, 145f, 185f, 215f, 210f, 230f, 245f, 260f};
	public static float[] m_fReload = {1.0f, 1.5f, 2.0f, 0.9f, 1.4f, 1.8f, 0.9f, 0.15f, 1.3f, 1.6f, 1.0f, 0.12f, 1.2f, 1.5f, 0.7f, 1.4f, 1.3f, 1.2f};
	public static int[] m_iDame = {20, 0, 45, 32, 0, 70, 30, 6, 0, 100, 45, 9, 0, 140, 80, 180, 230, 300};
	public static float[] m_fFreeze = {0f, 1.0f, 0f, 0f, 1.5f, 0f, 0f, 0f, 2.0f, 0f, 0f, 0f, 2.5f, 0f, 0f, 0f, 0f, 0f};
	// per tank type 0-15; a small tank 13-15 goes on from its big tank's time on the path, so at its speed
	public static int[] _iTotalHp = {100, 130, 160, 200, 240, 280, 330, 400, 450, 500, 560, 620, 700, 150, 200, 250};
	public static float[] _fVel = {60f, 70f, 55f, 75f, 50f, 80f, 65f, 45f, 45f, 50f, 50f, 40f, 40f, 45f, 50f, 40f};
	public static int[] _iMoney = {10, 12, 14, 16, 18, 20, 22, 30, 32, 34, 36, 38, 40, 12, 14, 16};
	
	public Transform cycle;
	int m_iNumTank;
	int m_iTankSent;
	float m_fInterval;
	float m_fTimeSend;
	
	// Use this for initialization
	void Start () {
		// Map 0 gives 5 tanks 5 s apart, and map 10 gives 25 tanks 3.5 s apart. Starting the timer
		// a second short sends the first tank after 1 s.
		m_iNumTank = 5 + _iMap*2;
		m_fInterval = 5f - _iMap*0.15f;
		m_fTimeSend = m_fInterval - 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(_bPause){
			return;
		}
		cycle.renderer.enabled = isCycle;
		cycle.position = posCycle;
		cycle.localScale = scale;
		
		// A release flagged by isTouchButton only clears the flag; otherwise, while Upgrade.isCall
		// is set, it starts Upgrade action 1 and hides the circle.
		if(Input.GetMouseButtonUp(0)){
			if(isTouchButton){
				isTouchButton = false;
			}else if(Upgrade.isCall){
				Upgrade.action = 1;
				Upgrade.startTime = Time.time;
				isCycle = false;
			}
		}
		
		if(m_iTankSent < m_iNumTank){
			m_fTimeSend += Time.deltaTime;
			if(m_fTimeSend >= m_fInterval){
				m_fTimeSend = 0;
				SendTank();
			}
		}
		
		// Defeat is checked first, so a third tank through beats a finished wave, and victory
		// waits for the tanks list to empty.
		if(_iCountTankBase >= 3){
			ShowEnd("defeat");
		}else if(m_iTankSent == m_iNumTank && tanks.Count == 0){
			SaveProgress();
			ShowEnd("victory");
		}
	}
	
	void SendTank ()
	{
		// Types run from 0 to min(map,12) in turn, so map 3 sends 0,1,2,3,0.
		int _iType = m_iTankSent % (Mathf.Min(_iMap,12)+1);
		GameObject tank = Resources.Load("tank"+_iType) as GameObject;
		tanks.Add((GameObject)Instantiate(tank));
		m_iTankSent++;
	}
	
	void SaveProgress ()
	{
		// A win leaves 1 to 3 stars, and both keys only rise: map 0 with one tank through saves
		// level at least 1 and star0 at least 2.
		int _iStar = 3 - _iCountTankBase;
		PlayerPrefs.SetInt("level", Mathf.Max(PlayerPrefs.GetInt("level"), _iMap+1));
		PlayerPrefs.SetInt("star"+_iMap, Mathf.Max(PlayerPrefs.GetInt("star"+_iMap), _iStar));
	}
	
	void ShowEnd (string _strScreen)
	{
		// The pause makes later Updates return early, so the screen is made once; the loaded
		// prefab itself is moved, so its copy starts at deltaBanner.
		_bPause = true;
		GameObject screen = Resources.Load(_strScreen) as GameObject;
		screen.transform.position = new Vector3(0,deltaBanner,0);
		Instantiate(screen);
	}
	
	public static void ResetLevel ()
	{
		_iTotalMoney = 250;
		tanks.Clear();
		_iCountTankBase = 0;
		_bPause = false;
		isCycle = false;
		_fTimeTank13 = 0;
		_fTimeTank14 = 0;
		_fTimeTank15 = 0;
	}
}
