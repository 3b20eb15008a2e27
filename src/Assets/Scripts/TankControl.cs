/*
 * Moves one enemy tank along a fixed route for the current map, tracks its hit points, and handles
 * its death or its arrival at the base. Start reads the tank's stats from the shared GamePlay
 * tables and calls the matching setDistance method, which stores the route's cumulative lengths in
 * the m_fDistance fields. Each frame, Update calls the matching tankMove method, which uses those
 * lengths and the elapsed travel time to place the tank on a straight or curved stretch. Hits
 * arrive through OnCollisionEnter2D, which lowers hit points, freezes the tank, or removes it at
 * the base. When hit points reach zero, the tankDestroy coroutine plays the explosion, pays out
 * money, may spawn a follow-up tank that carries on along the same route, and then deletes this
 * tank.
 */
using UnityEngine;
using System.Collections;

public class TankControl : MonoBehaviour {
	/// <summary>
	/// Sprite that Update moves to 10 units below the tank every frame.
	/// </summary>
	public Transform shadow;
	/// <summary>
	/// Health bar whose x scale Update sets to current over total hit points each frame.
	/// </summary>
	public Transform health;
	/// <summary>
	/// Index into every GamePlay stat table. Types below 7, types 7 to 12 and types 13 and up each
	/// get their own explosion; types 7 to 12 spawn a follow-up tank of type 13, 14 or 15 when
	/// destroyed.
	/// </summary>
	public int tankType;
	private int iCurrentHp;
	private int iTotalHp;
	/// <summary>
	/// Speed in path units per second. It turns cumulative route length into the time needed to
	/// reach it.
	/// </summary>
	private float m_fVel;
	/// <summary>
	/// Seconds of travel so far. This is the tank's only progress state: its position on the route
	/// is always recomputed from this value and the speed.
	/// </summary>
	private float m_fTotalTime;
	/// <summary>
	/// Cumulative route lengths. Each mark adds one straight length or one arc length (pi times
	/// radius over 2 for a quarter turn, pi times radius for a half turn) to the mark before it.
	/// Each map fills only as many marks as its route needs.
	/// </summary>
	private float m_fDistance_00;
	private float m_fDistance_01;
	private float m_fDistance_02;
	private float m_fDistance_03;
	private float m_fDistance_04;
	private float m_fDistance_05;
	private float m_fDistance_06;
	private float m_fDistance_07;
	private float m_fDistance_08;
	private float m_fDistance_09;
	private float m_fDistance_10;
	/// <summary>
	/// While true, Update skips movement, so m_fTotalTime stops growing and the tank resumes from
	/// the same spot.
	/// </summary>
	private bool m_bFreeze = false;
	/// <summary>
	/// Set as soon as hit points run out, so the death coroutine starts only once and Update stops
	/// doing work.
	/// </summary>
	private bool m_bDead = false;
	
	// Use this for initialization
	void Start () {
		// The tank starts at full health from the shared table for its type.
		iTotalHp = GamePlay._iTotalHp[tankType];
		iCurrentHp = iTotalHp;
		// Every type except 0 gets faster on later maps by map/40. For example, on map 10 a base
		// speed of 40 becomes 40 × 1.25 = 50.
		if(tankType>0){
			m_fVel = GamePlay._fVel[tankType]*(1+GamePlay._iMap/40f);
		}else{
			m_fVel = GamePlay._fVel[tankType];
		}
		// Types 13 to 15 are spawned by a dying tank. They take that tank's elapsed time from the
		// shared static, so they join the route part way along instead of at its start. All other
		// types start at time 0.
		if(tankType==13){
			m_fTotalTime = GamePlay._fTimeTank13;
		}else if(tankType==14){
			m_fTotalTime = GamePlay._fTimeTank14;
		}else if(tankType==15){
			m_fTotalTime = GamePlay._fTimeTank15;
		}
		// Picks the route for the current map. A map outside 0 to 20 leaves every mark at zero.
		switch(GamePlay._iMap){
		case 0:
			setDistance0();
			break;
		case 1:
			setDistance1();
			break;
		case 2:
			setDistance2();
			break;
		case 3:
			setDistance3();
			break;
		case 4:
			setDistance4();
			break;
		case 5:
			setDistance5();
			break;
		case 6:
			setDistance6();
			break;
		case 7:
			setDistance7();
			break;
		case 8:
			setDistance8();
			break;
		case 9:
			setDistance9();
			break;
		case 10:
			setDistance10();
			break;
		case 11:
			setDistance11();
			break;
		case 12:
			setDistance12();
			break;
		case 13:
			setDistance13();
			break;
		case 14:
			setDistance14();
			break;
		case 15:
			setDistance15();
			break;
		case 16:
			setDistance16();
			break;
		case 17:
			setDistance17();
			break;
		case 18:
			setDistance18();
			break;
		case 19:
			setDistance19();
			break;
		case 20:
			setDistance20();
			break;
		default:
			
			break;
		}
	}
	
	/// <summary>
	/// Map 0 route, with eleven marks. Worked values: mark 00 = 240, and mark 01 = 40π + 240 ≈
	/// 365.7, where 40π is a quarter turn of radius 80. Mark 09 adds 100π, a half turn of radius
	/// 100. This is the only route that does not rotate the tank at the start.
	/// </summary>
	void setDistance0 (){
		m_fDistance_00 = 240;
		m_fDistance_01 = Mathf.PI*80/2+m_fDistance_00;
		m_fDistance_02 = 100+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*80/2+m_fDistance_02;
		m_fDistance_04 = 60+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*80/2+m_fDistance_04;
		m_fDistance_06 = 100+m_fDistance_05;
		m_fDistance_07 = Mathf.PI*80/2+m_fDistance_06;
		m_fDistance_08 = 300+m_fDistance_07;
		m_fDistance_09 = Mathf.PI*100+m_fDistance_08;
		m_fDistance_10 = 416+m_fDistance_09;
	}
	
	/// <summary>
	/// Map 1 route. Only types below 13 get a starting heading, because spawned types 13 to 15 copy
	/// the dying tank's rotation in tankDestroy. Mark 05 adds 140π, a half turn of radius 140.
	/// </summary>
	void setDistance1 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,90));
		}
		m_fDistance_00 = 124;
		m_fDistance_01 = Mathf.PI*120/2+m_fDistance_00;
		m_fDistance_02 = 140+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*100/2+m_fDistance_02;
		m_fDistance_04 = 430+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*140+m_fDistance_04;
		m_fDistance_06 = 210+m_fDistance_05;
		m_fDistance_07 = Mathf.PI*160/2+m_fDistance_06;
		m_fDistance_08 = 50+m_fDistance_07;
	}
	
	/// <summary>
	/// Map 2 route. It opens directly with a quarter turn of radius 200 (100π ≈ 314.2), so
	/// tankMove2 starts on an arc at t = 0.
	/// </summary>
	void setDistance2 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = Mathf.PI*200/2;
		m_fDistance_01 = Mathf.PI*145+m_fDistance_00;
		m_fDistance_02 = 447+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*145/2+m_fDistance_02;
		m_fDistance_04 = 150+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*145+m_fDistance_04;
		m_fDistance_06 = Mathf.PI*151+m_fDistance_05;
		m_fDistance_07 = 195+m_fDistance_06;
	}
	
	/// <summary>
	/// Map 3 route: a 200-unit straight, then two half turns of radius 100 (100π each), then more
	/// straights and turns. In this route, mark 06 adds 225π, which tankMove3 covers with a radius
	/// of 150, so the last arc sweeps 1.5π.
	/// </summary>
	void setDistance3 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 200;
		m_fDistance_01 = Mathf.PI*100+m_fDistance_00;
		m_fDistance_02 = Mathf.PI*100+m_fDistance_01;
		m_fDistance_03 = 150+m_fDistance_02;
		m_fDistance_04 = Mathf.PI*150/2+m_fDistance_03;
		m_fDistance_05 = 450+m_fDistance_04;
		m_fDistance_06 = Mathf.PI*225+m_fDistance_05;
	}
	
	/// <summary>
	/// Map 4 route. Mark 01 adds 80π, which tankMove4 covers with a radius of 80 (a half turn). The
	/// pair of 100π marks are two half turns of radius 100.
	/// </summary>
	void setDistance4 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 238;
		m_fDistance_01 = Mathf.PI*80+m_fDistance_00;
		m_fDistance_02 = Mathf.PI*150/2+m_fDistance_01;
		m_fDistance_03 = 150+m_fDistance_02;
		m_fDistance_04 = Mathf.PI*100+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*100+m_fDistance_04;
		m_fDistance_06 = 100+m_fDistance_05;
		m_fDistance_07 = Mathf.PI*75+m_fDistance_06;
		m_fDistance_08 = 338+m_fDistance_07;
	}
	
	/// <summary>
	/// Map 5 route. Mark 01 adds 337.5π ≈ 1060.3, which is three quarters of a circle of radius 225
	/// (1.5π × 225).
	/// </summary>
	void setDistance5 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 288;
		m_fDistance_01 = Mathf.PI*675/2+m_fDistance_00;
		m_fDistance_02 = 425+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*50+m_fDistance_02;
		m_fDistance_04 = 413+m_fDistance_03;
	}
	
	/// <summary>
	/// Map 6 route. Most 125π/2 marks are quarter turns of radius 125. Mark 07 adds 125π, a half
	/// turn of the same radius.
	/// </summary>
	void setDistance6 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 388;
		m_fDistance_01 = Mathf.PI*125/2+m_fDistance_00;
		m_fDistance_02 = 350+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*125/2+m_fDistance_02;
		m_fDistance_04 = 200+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*125/2+m_fDistance_04;
		m_fDistance_06 = 175+m_fDistance_05;
		m_fDistance_07 = Mathf.PI*125+m_fDistance_06;
		m_fDistance_08 = 512+m_fDistance_07;
	}
	
	/// <summary>
	/// Map 7 route: a straight, two half turns of radius 200 in opposite directions, and a final
	/// straight.
	/// </summary>
	void setDistance7 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 288;
		m_fDistance_01 = Mathf.PI*200+m_fDistance_00;
		m_fDistance_02 = Mathf.PI*200+m_fDistance_01;
		m_fDistance_03 = 288+m_fDistance_02;
	}
	
	/// <summary>
	/// Map 8 route. Arc marks here are pi times half the radius used in tankMove8, so they are
	/// quarter turns. For example, 75π over radius 150 sweeps π/2. The exception is 180π over
	/// radius 180, which is a half turn.
	/// </summary>
	void setDistance8 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,90));
		}
		m_fDistance_00 = 232;
		m_fDistance_01 = Mathf.PI*75+m_fDistance_00;
		m_fDistance_02 = 100+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*180+m_fDistance_02;
		m_fDistance_04 = Mathf.PI*50+m_fDistance_03;
		m_fDistance_05 = 182+m_fDistance_04;
	}
	
	/// <summary>
	/// Map 9 route, a symmetric zig-zag. It starts and ends with 112-unit straights, has 200-unit
	/// straights in between, and alternates quarter turns of radius 100 (50π) with half turns of
	/// radius 150 (150π).
	/// </summary>
	void setDistance9 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,90));
		}
		m_fDistance_00 = 112;
		m_fDistance_01 = Mathf.PI*50+m_fDistance_00;
		m_fDistance_02 = 200+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*150+m_fDistance_02;
		m_fDistance_04 = 200+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*150+m_fDistance_04;
		m_fDistance_06 = 200+m_fDistance_05;
		m_fDistance_07 = Mathf.PI*50+m_fDistance_06;
		m_fDistance_08 = 112+m_fDistance_07;
	}
	
	/// <summary>
	/// Map 10 route. Mark 03 adds 300π, which tankMove10 covers with radius 300, a half turn.
	/// </summary>
	void setDistance10 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,90));
		}
		m_fDistance_00 = 112;
		m_fDistance_01 = Mathf.PI*75+m_fDistance_00;
		m_fDistance_02 = 320+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*300+m_fDistance_02;
		m_fDistance_04 = 320+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*150+m_fDistance_04;
		m_fDistance_06 = 288+m_fDistance_05;
	}
	
	/// <summary>
	/// Map 11 route, with ten marks, the most after map 0. Mark 05 adds 250π for a half turn of
	/// radius 250. Mark 06 adds 85π, which tankMove11 covers with radius 170, a quarter turn.
	/// </summary>
	void setDistance11 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 20;
		m_fDistance_01 = Mathf.PI*75+m_fDistance_00;
		m_fDistance_02 = 350+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*75+m_fDistance_02;
		m_fDistance_04 = 320+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*250+m_fDistance_04;
		m_fDistance_06 = Mathf.PI*85+m_fDistance_05;
		m_fDistance_07 = 330+m_fDistance_06;
		m_fDistance_08 = Mathf.PI*75+m_fDistance_07;
		m_fDistance_09 = 288+m_fDistance_08;
	}
	
	/// <summary>
	/// Map 12 route. Mark 00 is a 640-unit straight across the top. Arc marks of 70π and 140π are
	/// covered with radius 140, giving a quarter turn and a half turn.
	/// </summary>
	void setDistance12 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 640;
		m_fDistance_01 = Mathf.PI*150+m_fDistance_00;
		m_fDistance_02 = Mathf.PI*70+m_fDistance_01;
		m_fDistance_03 = 472+m_fDistance_02;
		m_fDistance_04 = Mathf.PI*180+m_fDistance_03;
		m_fDistance_05 = 272+m_fDistance_04;
		m_fDistance_06 = Mathf.PI*70+m_fDistance_05;
		m_fDistance_07 = Mathf.PI*140+m_fDistance_06;
		m_fDistance_08 = 360+m_fDistance_07;
	}
	
	/// <summary>
	/// Map 13 route. The tank starts at rotation 0 and enters from the right; arc marks of 50π are
	/// quarter turns of radius 100.
	/// </summary>
	void setDistance13 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,0));
		}
		m_fDistance_00 = 640;
		m_fDistance_01 = Mathf.PI*150+m_fDistance_00;
		m_fDistance_02 = 470+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*50+m_fDistance_02;
		m_fDistance_04 = 200+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*50+m_fDistance_04;
		m_fDistance_06 = 230+m_fDistance_05;
		m_fDistance_07 = Mathf.PI*50+m_fDistance_06;
		m_fDistance_08 = 112+m_fDistance_07;
	}
	
	/// <summary>
	/// Map 14 route, entering from the bottom. Mark 05 adds 260π, a half turn of radius 260.
	/// </summary>
	void setDistance14 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,-90));
		}
		m_fDistance_00 = 412;
		m_fDistance_01 = Mathf.PI*50+m_fDistance_00;
		m_fDistance_02 = 80+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*75+m_fDistance_02;
		m_fDistance_04 = Mathf.PI*85+m_fDistance_03;
		m_fDistance_05 = Mathf.PI*260+m_fDistance_04;
		m_fDistance_06 = 219.9115f+m_fDistance_05;
		m_fDistance_07 = 172+m_fDistance_06;
	}
	
	/// <summary>
	/// Map 15 route. It has two quarter turns of radius 180 (90π each) in opposite directions, then
	/// a half turn of radius 180 (180π).
	/// </summary>
	void setDistance15 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,90));
		}
		m_fDistance_00 = 332;
		m_fDistance_01 = Mathf.PI*90+m_fDistance_00;
		m_fDistance_02 = Mathf.PI*90+m_fDistance_01;
		m_fDistance_03 = 332+m_fDistance_02;
		m_fDistance_04 = Mathf.PI*180+m_fDistance_03;
		m_fDistance_05 = 312+m_fDistance_04;
	}
	
	/// <summary>
	/// Map 16 route. 160π is a quarter turn when the radius is 320 and a half turn when the radius
	/// is 160.
	/// </summary>
	void setDistance16 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,90));
		}
		m_fDistance_00 = 192;
		m_fDistance_01 = Mathf.PI*160+m_fDistance_00;
		m_fDistance_02 = Mathf.PI*160+m_fDistance_01;
		m_fDistance_03 = 220+m_fDistance_02;
		m_fDistance_04 = Mathf.PI*160+m_fDistance_03;
		m_fDistance_05 = 50+m_fDistance_04;
	}
	
	/// <summary>
	/// Map 17 route: down, a quarter turn of radius 180, left, a half turn of radius 150, then
	/// right.
	/// </summary>
	void setDistance17 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,90));
		}
		m_fDistance_00 = 332;
		m_fDistance_01 = Mathf.PI*90+m_fDistance_00;
		m_fDistance_02 = 320+m_fDistance_01;
		m_fDistance_03 = Mathf.PI*150+m_fDistance_02;
		m_fDistance_04 = 400+m_fDistance_03;
	}
	
	/// <summary>
	/// Map 18 route, three marks: up 512, a quarter turn of radius 180, then right 320.
	/// </summary>
	void setDistance18 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,-90));
		}
		m_fDistance_00 = 512;
		m_fDistance_01 = Mathf.PI*90+m_fDistance_00;
		m_fDistance_02 = 320+m_fDistance_01;
	}
	
	/// <summary>
	/// Map 19 route: up 1024 through the whole field, a half turn of radius 180 (180π), then down
	/// 1024.
	/// </summary>
	void setDistance19 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,-90));
		}
		m_fDistance_00 = 1024;
		m_fDistance_01 = Mathf.PI*180+m_fDistance_00;
		m_fDistance_02 = 1024+m_fDistance_01;
	}
	
	/// <summary>
	/// Map 20 route: right 320, a quarter turn of radius 180, then down 512.
	/// </summary>
	void setDistance20 () {
		if(tankType<13){
		transform.rotation= Quaternion.Euler(new Vector3(0,0,180));
		}
		m_fDistance_00 = 320;
		m_fDistance_01 = Mathf.PI*90+m_fDistance_00;
		m_fDistance_02 = 512+m_fDistance_01;
	}
	
	// Update is called once per frame
	void Update () {
		// While paused or dying, nothing updates, so neither the health bar nor the travel time
		// changes.
		if(GamePlay._bPause||m_bDead)return;
		// StartCoroutine runs tankDestroy up to its first yield right away, so hit points are
		// already forced to 0 before the health scale below is computed. Setting m_bDead keeps
		// later frames from starting the coroutine again.
		if(iCurrentHp<=0){
			StartCoroutine(tankDestroy());
			m_bDead = true;
		}else if(iCurrentHp>=iTotalHp){
			iCurrentHp = iTotalHp;
		}
		// Float division gives the remaining fraction. For example, 30 of 120 hit points gives an
		// x scale of 0.25.
		Vector3 vScale = new Vector3((float)iCurrentHp/iTotalHp,1,1);
		health.transform.localScale = vScale;
		// A frozen tank stays in place but still updates its health bar and shadow.
		if(iTotalHp>0&&!m_bFreeze){
			switch(GamePlay._iMap){
			case 0:
				tankMove0();
				break;
			case 1:
				tankMove1();
				break;
			case 2:
				tankMove2();
				break;
			case 3:
				tankMove3();
				break;
			case 4:
				tankMove4();
				break;
			case 5:
				tankMove5();
				break;
			case 6:
				tankMove6();
				break;
			case 7:
				tankMove7();
				break;
			case 8:
				tankMove8();
				break;
			case 9:
				tankMove9();
				break;
			case 10:
				tankMove10();
				break;
			case 11:
				tankMove11();
				break;
			case 12:
				tankMove12();
				break;
			case 13:
				tankMove13();
				break;
			case 14:
				tankMove14();
				break;
			case 15:
				tankMove15();
				break;
			case 16:
				tankMove16();
				break;
			case 17:
				tankMove17();
				break;
			case 18:
				tankMove18();
				break;
			case 19:
				tankMove19();
				break;
			case 20:
				tankMove20();
				break;
			default:
				
				break;
			}
		}
		// The shadow follows the tank even on frames when the tank does not move.
		shadow.transform.position = new Vector3(0,-10,0)+transform.position;
	}
	
	/// <summary>
	/// Death sequence. It spawns an explosion, pays the reward, waits one second, leaves a crater,
	/// may spawn a follow-up tank, and then removes this tank from the shared list and destroys it.
	/// </summary>
	IEnumerator  tankDestroy(){
		if(tankType<7){
			// The position is written onto the loaded prefab before Instantiate, so the clone
			// appears at the tank's position.
			GameObject bang = Resources.Load("bang_00") as GameObject;
			bang.transform.position = transform.position;
			Instantiate(bang);
		}else if(tankType<13){
			GameObject bang = Resources.Load("bang_01") as GameObject;
			bang.transform.position = transform.position;
			Instantiate(bang);
		}else{
			GameObject bang = Resources.Load("bang_02") as GameObject;
			bang.transform.position = transform.position;
			Instantiate(bang);
		}
		// Forcing hit points to exactly 0 makes the health bar collapse to zero width instead of
		// going negative.
		iCurrentHp = 0;
		// The reward grows with the map and is cut to an int. For example, a table value of 10
		// pays (15/15 + 1) × 10 = 20 on map 15, and (7/15 + 1) × 10 ≈ 14.67, so 14, on map 7.
		GamePlay._iTotalMoney +=(int)((GamePlay._iMap/15f+1)*GamePlay._iMoney[tankType]);
		// For this second, Update returns early because m_bDead is set, so the tank holds still
		// and its travel time stays frozen.
		yield return new WaitForSeconds(1);
		// The crater copies the tank's position and rotation.
		GameObject hole_bang = Resources.Load("hole_bang") as GameObject;
		hole_bang.transform.position = transform.position;
		hole_bang.transform.localRotation = transform.localRotation;
		Instantiate(hole_bang);
		// The shared static must be written before Instantiate, because the new tank reads it in
		// its own Start. The new tank copies this tank's rotation, since setDistance does not
		// rotate types 13 and up. It places itself using this elapsed time multiplied by its own
		// speed, so it lands exactly where this tank stopped only if both speeds match.
		if(tankType==7){
			GamePlay._fTimeTank13 = m_fTotalTime;
			GameObject tank = Resources.Load("tank13") as GameObject;
			tank.transform.position = transform.position;
			tank.transform.localRotation = transform.localRotation;
			GamePlay.tanks.Add((GameObject)Instantiate(tank));
		}
		if(tankType==8){
			GamePlay._fTimeTank13 = m_fTotalTime;
			GameObject tank = Resources.Load("tank13") as GameObject;
			tank.transform.position = transform.position;
			tank.transform.localRotation = transform.localRotation;
			GamePlay.tanks.Add((GameObject)Instantiate(tank));
		}
		// Types 9 and 10 continue as a tank14, using the tank14 time slot.
		if(tankType==9){
			GamePlay._fTimeTank14 = m_fTotalTime;
			GameObject tank = Resources.Load("tank14") as GameObject;
			tank.transform.position = transform.position;
			tank.transform.localRotation = transform.localRotation;
			GamePlay.tanks.Add((GameObject)Instantiate(tank));
		}if(tankType==10){
			GamePlay._fTimeTank14 = m_fTotalTime;
			GameObject tank = Resources.Load("tank14") as GameObject;
			tank.transform.position = transform.position;
			tank.transform.localRotation = transform.localRotation;
			GamePlay.tanks.Add((GameObject)Instantiate(tank));
		}if(tankType==11){
			GamePlay._fTimeTank15 = m_fTotalTime;
			GameObject tank = Resources.Load("tank15") as GameObject;
			tank.transform.position = transform.position;
			tank.transform.localRotation = transform.localRotation;
			GamePlay.tanks.Add((GameObject)Instantiate(tank));
		}if(tankType==12){
			GamePlay._fTimeTank15 = m_fTotalTime;
			GameObject tank = Resources.Load("tank15") as GameObject;
			tank.transform.position = transform.position;
			tank.transform.localRotation = transform.localRotation;
			GamePlay.tanks.Add((GameObject)Instantiate(tank));
		}
		// Removed from the shared list before Destroy, so other code that walks GamePlay.tanks
		// stops seeing this tank.
		GamePlay.tanks.Remove(gameObject);
		Destroy(gameObject);

	}
	
	/// <summary>
	/// Map 0 movement. This is the pattern every tankMove method follows: the first branch whose
	/// mark divided by speed is not below the elapsed time chooses the current segment, and the
	/// position is rebuilt from scratch, so skipped frames never leave the tank off the path.
	/// </summary>
	void tankMove0 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		// Straight stretch. The start point is offset by speed times the time spent in the
		// segment. For example, at speed 80 after 1 s, x = 288 − 80 = 208.
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = 288-m_fVel*m_fTotalTime;
			y = 312;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			// The swept angle in radians is speed/radius times the time spent in the arc. At speed
			// 80 and radius 80 that is 1 rad per second, so the π/2 quarter turn takes about 1.57
			// s, matching the mark gap of 40π divided by 80.
			float alpha = m_fVel/80*(m_fTotalTime-m_fDistance_00/m_fVel);
			// The circle is centred at (48, 232) with radius 80. At angle 0 this gives (48, 312),
			// the exact point where the straight before it ended.
			x = 48-80*Mathf.Sin(alpha);
			y = 232+80*Mathf.Cos(alpha);
			// The same angular speed is converted to degrees for this frame. At 1 rad/s that is
			// about 57.3° per second times deltaTime. The sign sets whether the tank turns left or
			// right.
			z = 360.0f*m_fVel/80/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = -32;
			y = 232-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/80*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = -112+80*Mathf.Cos(alpha);
			y = 132-80*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/80/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = -112-m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = 52;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/80*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = -172-80*Mathf.Sin(alpha);
			y = -28+80*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/80/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			x = -252;
			y = -28-m_fVel*(m_fTotalTime-m_fDistance_05/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			float alpha = m_fVel/80*(m_fTotalTime-m_fDistance_06/m_fVel);
			x = -172-80*Mathf.Cos(alpha);
			y = -128-80*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/80/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			x = -172+m_fVel*(m_fTotalTime-m_fDistance_07/m_fVel);
			y = -208;
		}else if(m_fTotalTime<=m_fDistance_09/m_fVel){
			// The last arc uses radius 100 and a 100π mark, so the angle runs to π, a half turn
			// from (128, −208) down to (128, −408).
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_08/m_fVel);
			x = 128+100*Mathf.Sin(alpha);
			y = -308+100*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_10/m_fVel){
			x = 128-m_fVel*(m_fTotalTime-m_fDistance_09/m_fVel);
			y = -408;
		}else{
			
		}
		// The y value is shifted by the shared banner offset, and depth is fixed at 10.
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		// The heading changes only by adding up each frame's turn, not from the segment, so the
		// tank ends each arc facing roughly, not exactly, along the next straight.
		transform.Rotate(new Vector3(0,0,z));
		// Time advances after the tank is placed, so the first frame places it at the t = 0 point.
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 1 movement: down from the top at x = −158, then alternating arcs and straights that
	/// match the marks from setDistance1.
	/// </summary>
	void tankMove1 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -158;
			y = 512-m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			// The arc is centred at (−38, 388) with radius 120. At angle 0 it gives (−158, 388),
			// where the 124-unit descent from y = 512 ends.
			float alpha = m_fVel/120*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = -38-120*Mathf.Cos(alpha);
			y = 388-120*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/120/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = -38+m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 268;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 102+100*Mathf.Sin(alpha);
			y = 168+100*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = 202;
			y = 168-m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			// The 140π mark over radius 140 sweeps π, a half turn from (202, −262) to (−78, −262).
			float alpha = m_fVel/140*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = 62+140*Mathf.Cos(alpha);
			y = -262-140*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/140/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			x = -78;
			y = -262+m_fVel*(m_fTotalTime-m_fDistance_05/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			float alpha = m_fVel/160*(m_fTotalTime-m_fDistance_06/m_fVel);
			x = -238+160*Mathf.Cos(alpha);
			y = -52+160*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/160/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			x = -238-m_fVel*(m_fTotalTime-m_fDistance_07/m_fVel);
			y = 108;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 2 movement. Because the route starts with an arc, the angle uses the raw elapsed time
	/// with no offset.
	/// </summary>
	void tankMove2 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			// At t = 0 this gives (−288, 0). The quarter turn of radius 200 ends at (−88, 200).
			float alpha = m_fVel/200*(m_fTotalTime);
			x = -288+200*Mathf.Sin(alpha);
			y = 200-200*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/200/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/145*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 57-145*Mathf.Cos(alpha);
			y = 200+145*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/145/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 202;
			y = 200-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/145*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 57+145*Mathf.Cos(alpha);
			y = -247-145*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/145/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = 57-m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = -392;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/145*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = -93-145*Mathf.Sin(alpha);
			y = -247-145*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/145/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			// ChangeOrderUp is called on every frame of the last two stretches, which keeps the
			// tank drawn above the lower layer for the rest of the route.
			ChangeOrderUp();
			float alpha = m_fVel/151*(m_fTotalTime-m_fDistance_05/m_fVel);
			x = -93+151*Mathf.Sin(alpha);
			y = 49-151*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/151/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			ChangeOrderUp();
			x = -93-m_fVel*(m_fTotalTime-m_fDistance_06/m_fVel);
			y = 200;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 3 movement: in from the left at y = −62, then two half turns of radius 100 that form an
	/// S shape.
	/// </summary>
	void tankMove3 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -288+m_fVel*m_fTotalTime;
			y = -62;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = -88+100*Mathf.Sin(alpha);
			y = 38-100*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			// The second half turn is centred at (−88, 238). At angle 0 it starts at (−88, 138),
			// where the first half turn ended.
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_01/m_fVel);
			x = -88-100*Mathf.Sin(alpha);
			y = 238-100*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			x = -88+m_fVel*(m_fTotalTime-m_fDistance_02/m_fVel);
			y = 338;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_03/m_fVel);
			x = 62+150*Mathf.Sin(alpha);
			y = 188+150*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			x = 212;
			y = 188-m_fVel*(m_fTotalTime-m_fDistance_04/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			// This arc sweeps 1.5π, because the mark added 225π and the radius is 150.
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_05/m_fVel);
			x = 62+150*Mathf.Cos(alpha);
			y = -262-150*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 4 movement: in from the left at y = 300, then eight more segments matching setDistance4.
	/// </summary>
	void tankMove4 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -288+m_fVel*m_fTotalTime;
			y = 300;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/80*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = -50+80*Mathf.Sin(alpha);
			y = 220+80*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/80/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_01/m_fVel);
			x = -50-150*Mathf.Sin(alpha);
			y = -10+150*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			x = -200;
			y = -10-m_fVel*(m_fTotalTime-m_fDistance_02/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			// The two radius-100 half turns are centred at (−100, −160) and (100, −160) and turn
			// in opposite directions.
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_03/m_fVel);
			x = -100-100*Mathf.Cos(alpha);
			y = -160-100*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = 100-100*Mathf.Cos(alpha);
			y = -160+100*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			x = 200;
			y = -160-m_fVel*(m_fTotalTime-m_fDistance_05/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_06/m_fVel);
			x = 50+150*Mathf.Cos(alpha);
			y = -260-150*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			x = 50-m_fVel*(m_fTotalTime-m_fDistance_07/m_fVel);
			y = -410;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 5 movement. It switches the drawing layer: up on the first straight and down after the
	/// long arc.
	/// </summary>
	void tankMove5 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			ChangeOrderUp();
			x = -288+m_fVel*m_fTotalTime;
			y = -100;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			// The three-quarter turn of radius 225 is centred at (0, 125). It runs from (0, −100)
			// at angle 0 to (−225, 125) at 1.5π.
			float alpha = m_fVel/225*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0+225*Mathf.Sin(alpha);
			y = 125-225*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/225/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			// The layer is pushed down again on every frame of this straight and left there for
			// the rest of the route.
			ChangeOrderDown();
			x = -225;
			y = 125-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = -125-100*Mathf.Cos(alpha);
			y = -300-100*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = -125+m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = -400;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 6 movement: mostly quarter turns of radius 125. It switches to the lower drawing layer
	/// on three stretches and back to the upper layer on the final straight.
	/// </summary>
	void tankMove6 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -288+m_fVel*m_fTotalTime;
			y = 300;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/125*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 100+125*Mathf.Sin(alpha);
			y = 175+125*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/125/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 225;
			y = 175-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			ChangeOrderDown();
			float alpha = m_fVel/125*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 100+125*Mathf.Cos(alpha);
			y = -175-125*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/125/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			ChangeOrderDown();
			x = 100-m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = -300;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/125*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = -100-125*Mathf.Sin(alpha);
			y = -175-125*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/125/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			x = -225;
			y = -175+m_fVel*(m_fTotalTime-m_fDistance_05/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			ChangeOrderDown();
			// The half turn of radius 125 is centred at (−100, 0). It runs from (−225, 0) to (25,
			// 0), where the final descent at x = 25 begins.
			float alpha = m_fVel/125*(m_fTotalTime-m_fDistance_06/m_fVel);
			x = -100-125*Mathf.Cos(alpha);
			y = 0+125*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/125/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			ChangeOrderUp();
			x = 25;
			y = 0-m_fVel*(m_fTotalTime-m_fDistance_07/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 7 movement: in from the left at y = 350, then two opposite half turns of radius 200
	/// centred at (0, 150) and (0, −250), then out to the right at y = −450.
	/// </summary>
	void tankMove7 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -288+m_fVel*m_fTotalTime;
			y = 350;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/200*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0+200*Mathf.Sin(alpha);
			y = 150+200*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/200/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			float alpha = m_fVel/200*(m_fTotalTime-m_fDistance_01/m_fVel);
			x = 0-200*Mathf.Sin(alpha);
			y = -250+200*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/200/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			x = 0+m_fVel*(m_fTotalTime-m_fDistance_02/m_fVel);
			y = -450;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 8 movement: down from the top at x = −200, a quarter turn, a straight to the right, a
	/// half turn of radius 180, a quarter turn of radius 100, then down.
	/// </summary>
	void tankMove8 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -200;
			y = 512-m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = -50-150*Mathf.Cos(alpha);
			y = 280-150*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = -50+m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 130;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			// The half turn of radius 180 is centred at (50, −50). It runs from (50, 130) to (50,
			// −230), where the radius-100 arc centred at (50, −330) begins.
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 50+180*Mathf.Sin(alpha);
			y = -50+180*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_03/m_fVel);
			x = 50-100*Mathf.Sin(alpha);
			y = -330+100*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			x = -50;
			y = -330-m_fVel*(m_fTotalTime-m_fDistance_04/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 9 movement: down at x = 200, then sideways back and forth between x = 100 and x = −100,
	/// dropping 300 units per half turn, and finally down at x = −200.
	/// </summary>
	void tankMove9 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = 200;
			y = 512-m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 100+100*Mathf.Cos(alpha);
			y = 400-100*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 100-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 300;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = -100-150*Mathf.Sin(alpha);
			y = 150+150*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = -100+m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = 0;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = 100+150*Mathf.Sin(alpha);
			y = -150+150*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			x = 100-m_fVel*(m_fTotalTime-m_fDistance_05/m_fVel);
			y = -300;
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_06/m_fVel);
			x = -100-100*Mathf.Sin(alpha);
			y = -400+100*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			x = -200;
			y = -400-m_fVel*(m_fTotalTime-m_fDistance_07/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 10 movement. The large radius-300 half turn is centred at (320, −50), so half of that
	/// arc lies at x values beyond 320.
	/// </summary>
	void tankMove10 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -150;
			y = 512-m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0-150*Mathf.Cos(alpha);
			y = 400-150*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 0+m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 250;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/300*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 320+300*Mathf.Sin(alpha);
			y = -50+300*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/300/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = 320-m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = -350;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = 0-150*Mathf.Sin(alpha);
			y = -200-150*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			x = 0+m_fVel*(m_fTotalTime-m_fDistance_05/m_fVel);
			y = -50;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 11 movement. It switches to the upper drawing layer on one arc and to the lower layer on
	/// the two stretches near the end.
	/// </summary>
	void tankMove11 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -320+m_fVel*m_fTotalTime;
			y = 400;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = -300+150*Mathf.Sin(alpha);
			y = 250+150*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = -150;
			y = 250-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			ChangeOrderUp();
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 0-150*Mathf.Cos(alpha);
			y = -100-150*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = 0+m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = -250;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			// The half turn of radius 250 is centred at (320, 0) and runs from (320, −250) to
			// (320, 250). The radius-170 quarter turn that follows starts at (320, 250), centred
			// at (320, 80).
			float alpha = m_fVel/250*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = 320+250*Mathf.Sin(alpha);
			y = 0-250*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/250/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			float alpha = m_fVel/170*(m_fTotalTime-m_fDistance_05/m_fVel);
			x = 320-170*Mathf.Sin(alpha);
			y = 80+170*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/170/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			ChangeOrderDown();
			x = 150;
			y = 80-m_fVel*(m_fTotalTime-m_fDistance_06/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			ChangeOrderDown();
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_07/m_fVel);
			x = 0+150*Mathf.Cos(alpha);
			y = -250-150*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_09/m_fVel){
			x = 0-m_fVel*(m_fTotalTime-m_fDistance_08/m_fVel);
			y = -400;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 12 movement: a loop around the field. There are quarter turns at (320, 250) and (320,
	/// −40), a half turn along the bottom centred at (0, −512), and arcs on the left centred at
	/// (−320, −240) and (−320, 40).
	/// </summary>
	void tankMove12 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -320+m_fVel*m_fTotalTime;
			y = 400;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 320+150*Mathf.Sin(alpha);
			y = 250+150*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			float alpha = m_fVel/140*(m_fTotalTime-m_fDistance_01/m_fVel);
			x = 320-140*Mathf.Sin(alpha);
			y = -40+140*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/140/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			x = 180;
			y = -40-m_fVel*(m_fTotalTime-m_fDistance_02/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_03/m_fVel);
			x = 0+180*Mathf.Cos(alpha);
			y = -512-180*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			x = -180;
			y = -512+m_fVel*(m_fTotalTime-m_fDistance_04/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			float alpha = m_fVel/140*(m_fTotalTime-m_fDistance_05/m_fVel);
			x = -320+140*Mathf.Cos(alpha);
			y = -240+140*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/140/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			float alpha = m_fVel/140*(m_fTotalTime-m_fDistance_06/m_fVel);
			x = -320-140*Mathf.Sin(alpha);
			y = 40-140*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/140/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			x = -320+m_fVel*(m_fTotalTime-m_fDistance_07/m_fVel);
			y = 180;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	 
	/// <summary>
	/// Map 13 movement: the mirror of map 12's entry. It comes in from the right at y = 400 and
	/// turns at x = −320 before heading back right.
	/// </summary>
	void tankMove13 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = 320-m_fVel*m_fTotalTime;
			y = 400;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = -320-150*Mathf.Sin(alpha);
			y = 250+150*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = -320+m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 100;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 150+100*Mathf.Sin(alpha);
			y = 0+100*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = 250;
			y = 0-m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = 150+100*Mathf.Cos(alpha);
			y = -200-100*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			x = 150-m_fVel*(m_fTotalTime-m_fDistance_05/m_fVel);
			y = -300;
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_06/m_fVel);
			x = -80-100*Mathf.Sin(alpha);
			y = -400+100*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_08/m_fVel){
			x = -180;
			y = -400-m_fVel*(m_fTotalTime-m_fDistance_07/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 14 movement: up from the bottom at x = −180, then four arcs in a row, of radius 150,
	/// 170, 260 and 140, then down at x = 180.
	/// </summary>
	void tankMove14 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -180;
			y = -512+m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/100*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = -80-100*Mathf.Cos(alpha);
			y = -100+100*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/100/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = -80+m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 0;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = 0+150*Mathf.Sin(alpha);
			y = 150-150*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			float alpha = m_fVel/170*(m_fTotalTime-m_fDistance_03/m_fVel);
			x = 320-170*Mathf.Cos(alpha);
			y = 150+170*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/170/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			float alpha = m_fVel/260*(m_fTotalTime-m_fDistance_04/m_fVel);
			x = 320+260*Mathf.Sin(alpha);
			y = 60+260*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/260/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_06/m_fVel){
			float alpha = m_fVel/140*(m_fTotalTime-m_fDistance_05/m_fVel);
			x = 320-140*Mathf.Sin(alpha);
			y = -340+140*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/140/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_07/m_fVel){
			x = 180;
			y = -340-m_fVel*(m_fTotalTime-m_fDistance_06/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 15 movement: down at x = 180, two opposite quarter turns of radius 180 that meet at (0,
	/// 0), down at x = −180, a half turn along the bottom, then up at x = 180.
	/// </summary>
	void tankMove15 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = 180;
			y = 512-m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0+180*Mathf.Cos(alpha);
			y = 180-180*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_01/m_fVel);
			x = 0-180*Mathf.Sin(alpha);
			y = -180+180*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			x = -180;
			y = -180-m_fVel*(m_fTotalTime-m_fDistance_02/m_fVel);
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_03/m_fVel);
			x = 0-180*Mathf.Cos(alpha);
			y = -512-180*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			x = 180;
			y = -512+m_fVel*(m_fTotalTime-m_fDistance_04/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 16 movement. The radius-320 arcs use the 160π marks as quarter turns, and the radius-160
	/// arc uses its 160π mark as a half turn.
	/// </summary>
	void tankMove16 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = 0;
			y = 512-m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			// Centred at (320, 320), this starts at (0, 320), where the 192-unit descent from y =
			// 512 ends.
			float alpha = m_fVel/320*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 320-320*Mathf.Cos(alpha);
			y = 320-320*Mathf.Sin(alpha);
			z = 360.0f*m_fVel/320/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			float alpha = m_fVel/160*(m_fTotalTime-m_fDistance_01/m_fVel);
			x = 320+160*Mathf.Sin(alpha);
			y = -160+160*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/160/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			x = 320-m_fVel*(m_fTotalTime-m_fDistance_02/m_fVel);
			y = -320;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			float alpha = m_fVel/320*(m_fTotalTime-m_fDistance_03/m_fVel);
			x = 100-320*Mathf.Sin(alpha);
			y = 0-320*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/320/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_05/m_fVel){
			x = -220;
			y = 0+m_fVel*(m_fTotalTime-m_fDistance_04/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 17 movement: down at x = 180, a quarter turn to (0, 0), left to x = −320, a half turn of
	/// radius 150, then right at y = −300.
	/// </summary>
	void tankMove17 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = 180;
			y = 512-m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0+180*Mathf.Cos(alpha);
			y = 180-180*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 0-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 0;
		}else if(m_fTotalTime<=m_fDistance_03/m_fVel){
			float alpha = m_fVel/150*(m_fTotalTime-m_fDistance_02/m_fVel);
			x = -320-150*Mathf.Sin(alpha);
			y = -150+150*Mathf.Cos(alpha);
			z = 360.0f*m_fVel/150/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_04/m_fVel){
			x = -320+m_fVel*(m_fTotalTime-m_fDistance_03/m_fVel);
			y = -300;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 18 movement: up at x = −180, a quarter turn centred at the origin, then right at y =
	/// 180.
	/// </summary>
	void tankMove18 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -180;
			y = -512+m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0-180*Mathf.Cos(alpha);
			y = 0+180*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 0+m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
			y = 180;
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 19 movement: up at x = −180 to y = 512, a half turn of radius 180 centred at (0, 512),
	/// then down at x = 180.
	/// </summary>
	void tankMove19 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -180;
			y = -512+m_fVel*m_fTotalTime;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0-180*Mathf.Cos(alpha);
			y = 512+180*Mathf.Sin(alpha);
			z = -360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 180;
			y = 512-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Map 20 movement: right at y = 180, a quarter turn centred at the origin, then down at x =
	/// 180.
	/// </summary>
	void tankMove20 (){
		float x = transform.position.x;
		float y = transform.position.y;
		float z  = 0;
		if(m_fTotalTime<=m_fDistance_00/m_fVel){
			x = -320+m_fVel*m_fTotalTime;
			y = 180;
		}else if(m_fTotalTime<=m_fDistance_01/m_fVel){
			float alpha = m_fVel/180*(m_fTotalTime-m_fDistance_00/m_fVel);
			x = 0+180*Mathf.Sin(alpha);
			y = 0+180*Mathf.Cos(alpha);
			z = -360.0f*m_fVel/180/2/Mathf.PI*Time.deltaTime;
		}else if(m_fTotalTime<=m_fDistance_02/m_fVel){
			x = 180;
			y = 0-m_fVel*(m_fTotalTime-m_fDistance_01/m_fVel);
		}else{
			
		}
		transform.position = new Vector3(x,y+GamePlay.deltaBanner,10);
		transform.Rotate(new Vector3(0,0,z));
		m_fTotalTime +=Time.deltaTime;
	}
	
	/// <summary>
	/// Draws the tank, its health bar and its shadow on the higher sorting layers 4 to 6. The child
	/// objects hp_0, hp_0/hp_1 and tankShadow must exist; otherwise the lookup yields null and the
	/// next line throws. The local health and shadow variables hide the fields of the same names.
	/// </summary>
	void ChangeOrderUp () {
		transform.renderer.sortingOrder = 5;
		Transform hp = transform.FindChild("hp_0");
		hp.transform.renderer.sortingOrder = 5;
		Transform health = hp.FindChild("hp_1");
		health.transform.renderer.sortingOrder = 6;
		Transform shadow = transform.FindChild("tankShadow");
		shadow.transform.renderer.sortingOrder = 4;
	}
	
	/// <summary>
	/// Same as ChangeOrderUp but with the lower sorting orders 1 to 3. The bar stays one step above
	/// the tank body and the shadow one step below it.
	/// </summary>
	void ChangeOrderDown () {
		transform.renderer.sortingOrder = 2;
		Transform hp = transform.FindChild("hp_0");
		hp.transform.renderer.sortingOrder = 2;
		Transform health = hp.FindChild("hp_1");
		health.transform.renderer.sortingOrder = 3;
		Transform shadow = transform.FindChild("tankShadow");
		shadow.transform.renderer.sortingOrder = 1;
	}
	
	/// <summary>
	/// Handles every hit. Damage bullets lower hit points, freeze bullets stop movement for a time,
	/// and touching the base removes the tank. Tags that match no branch are ignored.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		float ratio =1;
		// Only types above 0 take less damage on later maps. For example, on map 20 the ratio is
		// 60/80 = 0.75, so a 40-damage bullet removes 30 hit points. At map 80 and beyond the
		// ratio is zero or negative.
		if(tankType>0){
			ratio = (80 - GamePlay._iMap)/80f; 
		}
		if(coll.gameObject.tag=="bullet0"){
			// Damage is cut to an int, so small hits at a low ratio can deal 0.
			iCurrentHp-=(int)(GamePlay.m_iDame[0]*ratio);
		}else if(coll.gameObject.tag=="bullet1"){
			// Freeze bullets deal no damage. The effect prefab is placed at the tank's position
			// and rotation before it is cloned.
			m_bFreeze = true;
			GameObject prefabs = Resources.Load("freeze_01") as GameObject;
			prefabs.transform.position = transform.position;
			prefabs.transform.localRotation = transform.localRotation;
			Instantiate(prefabs);
			// Cancelling first makes a new freeze restart the timer instead of stacking. For
			// example, a 2 s freeze at t = 0 followed by a 3 s freeze at t = 1.5 ends at t = 4.5.
			CancelInvoke("unfreeze");
			Invoke("unfreeze",GamePlay.m_fFreeze[1]);
		}else if(coll.gameObject.tag=="bullet2"){
			iCurrentHp-=(int)(GamePlay.m_iDame[2]*ratio);
		}else if(coll.gameObject.tag=="bullet3"){
			iCurrentHp-=(int)(GamePlay.m_iDame[3]*ratio);
		}else if(coll.gameObject.tag=="bullet4"){
			m_bFreeze = true;
			GameObject prefabs = Resources.Load("freeze_04") as GameObject;
			prefabs.transform.position = transform.position;
			prefabs.transform.localRotation = transform.localRotation;
			Instantiate(prefabs);
			CancelInvoke("unfreeze");
			Invoke("unfreeze",GamePlay.m_fFreeze[4]);
		}else if(coll.gameObject.tag=="bullet5"){
			iCurrentHp-=(int)(GamePlay.m_iDame[5]*ratio);
		}else if(coll.gameObject.tag=="bullet6"){
			iCurrentHp-=(int)(GamePlay.m_iDame[6]*ratio);
		}else if(coll.gameObject.tag=="bullet7"){
			iCurrentHp-=(int)(GamePlay.m_iDame[7]*ratio);
		}else if(coll.gameObject.tag=="bullet8"){
			m_bFreeze = true;
			GameObject prefabs = Resources.Load("freeze_08") as GameObject;
			prefabs.transform.position = transform.position;
			prefabs.transform.localRotation = transform.localRotation;
			Instantiate(prefabs);
			CancelInvoke("unfreeze");
			Invoke("unfreeze",GamePlay.m_fFreeze[8]);
		}else if(coll.gameObject.tag=="bullet9"){
			iCurrentHp-=(int)(GamePlay.m_iDame[9]*ratio);
		}else if(coll.gameObject.tag=="bullet10"){
			iCurrentHp-=(int)(GamePlay.m_iDame[10]*ratio);
		}else if(coll.gameObject.tag=="bullet11"){
			iCurrentHp-=(int)(GamePlay.m_iDame[11]*ratio);
		}else if(coll.gameObject.tag=="bullet12"){
			m_bFreeze = true;
			GameObject prefabs = Resources.Load("freeze_12") as GameObject;
			prefabs.transform.position = transform.position;
			prefabs.transform.localRotation = transform.localRotation;
			Instantiate(prefabs);
			CancelInvoke("unfreeze");
			Invoke("unfreeze",GamePlay.m_fFreeze[12]);
		}else if(coll.gameObject.tag=="bullet13"){
			iCurrentHp-=(int)(GamePlay.m_iDame[13]*ratio);
		}else if(coll.gameObject.tag=="bullet14"){
			iCurrentHp-=(int)(GamePlay.m_iDame[14]*ratio);
		}else if(coll.gameObject.tag=="bullet15"){
			iCurrentHp-=(int)(GamePlay.m_iDame[15]*ratio);
		}else if(coll.gameObject.tag=="bullet16"){
			iCurrentHp-=(int)(GamePlay.m_iDame[16]*ratio);
		}else if(coll.gameObject.tag=="bullet17"){
			iCurrentHp-=(int)(GamePlay.m_iDame[17]*ratio);
		}else if(coll.gameObject.tag=="base"){
			GamePlay._iCountTankBase++;
			GamePlay.tanks.Remove(gameObject);
			Destroy(gameObject);
		}else{
			
		}
	}
	
	/// <summary>
	/// Called only by name through Invoke, so renaming it would silently stop tanks from
	/// unfreezing.
	/// </summary>
	void unfreeze(){
		m_bFreeze = false; 
	}
	
}
