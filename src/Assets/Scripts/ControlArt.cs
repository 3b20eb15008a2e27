/*
 * Defence turret that is either dragged into place or placed at once, then aims at and fires on
 * tanks from GamePlay.tanks. Types 0–2 follow the pointer while not done and show the accept or
 * reject sprite from the overlap flag set by OnCollisionStay2D. After release, FixedUpdate
 * confirms or destroys them; higher types are charged and armed in Start. Once done, Update picks
 * a target in range, turns the chassis and fires per typeArt when the reload timer elapses. Homing
 * rockets are kept in a five-slot array and steered by controlRocket every frame.
 */
using UnityEngine;

public class ControlArt : MonoBehaviour {

	public Transform shadow;							
	public Transform chassis;					
	public Transform accept;											
	
	public Sprite acc;									
	public Sprite rej;									
	
	/// <summary>
	/// Indexes GamePlay._iPrice, m_fRange and m_fReload and selects the firing case in Update;
	/// values above 2 skip drag placement.
	/// </summary>
	public int typeArt;								
	
	/// <summary>
	/// True once the turret is placed and may target and fire; set in Start for types above 2, or
	/// in FixedUpdate after a release.
	/// </summary>
	private bool done;								
	/// <summary>
	/// Overlap flag: set by OnCollisionStay2D and cleared at the end of each FixedUpdate, so it
	/// stays true only while contact keeps being reported.
	/// </summary>
	private bool background;						
	/// <summary>
	/// Set when the pointer is released; FixedUpdate then places or discards the turret.
	/// </summary>
	private bool up;						
	/// <summary>
	/// Screen-pixel lift added to the pointer's y while dragging, so the turret sits above the
	/// finger; it is computed after it is used, so a new value applies from the next frame.
	/// </summary>
	private float deltaY;									
	private GameObject tank;						
	
	public GameObject fire;							
	
	/// <summary>
	/// Guards the price deduction in FixedUpdate so it happens once.
	/// </summary>
	private bool checkDone;
	/// <summary>
	/// Ensures the placement effect and camera shake start only once.
	/// </summary>
	private bool m_bCheckPother;
	private bool m_bIsShake;
	
	
	/// <summary>
	/// Starts at 100, so the first shot fires on the first in-range frame when the reload is under
	/// 100 seconds.
	/// </summary>
	private float m_fTime = 100f;
	/// <summary>
	/// Set when rockets are blown up for lack of a target; it stops homing until a new rocket is
	/// spawned, which clears it.
	/// </summary>
	private bool m_bRocketBang;
	
	private int m_iMaxRocket = 5;
	/// <summary>
	/// Live rocket instances; a null slot is free, and Unity's null check also treats destroyed
	/// rockets as free.
	/// </summary>
	private GameObject[] rocket = new GameObject[5];
	// Use this for initialization
	void Start () 
	{
		// Types above 2 are placed without dragging, so they pay now and skip the drag branch;
		// FixedUpdate returns early for them.
		if(typeArt > 2) 
		{
			GamePlay._iTotalMoney -= GamePlay._iPrice[typeArt];
			done = true;
			up = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While paused the turret neither reacts to clicks nor aims, and the shadow and rockets
		// are not updated either.
		if(GamePlay._bPause) 
		{
			transform.collider2D.enabled = false;
			return;
		}
		transform.collider2D.enabled = true;
		if(!done)
		{
			GamePlay.isCycle = true;
			SpriteRenderer acceptSprite = accept.GetComponent<SpriteRenderer>();
			if(background)
			{
				acceptSprite.sprite = rej;
			}
			else
			{
				acceptSprite.sprite = acc;
			}
			
			// The range circle's scale is range/150, so a range of 300 gives 2; the circle follows
			// the turret while it is dragged.
			Vector3 scale = new Vector3(GamePlay.m_fRange[typeArt]/150f,GamePlay.m_fRange[typeArt]/150f,1);
			GamePlay.posCycle = transform.position;
			GamePlay.scale = scale;
			
			
			
			if(Input.GetMouseButton(0))
			{
				// The turret is drawn deltaY pixels above the pointer, at depth 10 from the
				// camera.
				Vector3 viTri = new Vector3(Input.mousePosition.x, Input.mousePosition.y+deltaY, 10);
				Vector3 newPos = Camera.main.ScreenToWorldPoint(viTri);
				transform.position = newPos;
				
				Vector3 viTri1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
				Vector3 newPos1 = Camera.main.ScreenToWorldPoint(viTri1);
				// Near the bottom the lift shrinks linearly: at y = -312 it equals the other
				// branch's 150 * Screen.height/1024, and at y = -512 it reaches 0, so the turret
				// can reach the lower edge.
				if (newPos1.y <=-312f)
				{
					deltaY = 150f * (512f+newPos1.y )/200f *Screen.height/1024f;
				}
				else
				{
					deltaY = 150* Screen.height/1024f;
				}
				
			}
			else
			if(Input.GetMouseButtonUp(0))
			{
				// Release ends the drag; the next FixedUpdate confirms or discards the placement.
				GamePlay.isCycle = false;
				up = true;
				GamePlay.isTouchButton = false;
			}
		}
		else
		{
			if(typeArt < 3) 
			{
				// Placed types 0–2 hide the accept/reject marker and shake the camera for the 0.6
				// s set in FixedUpdate.
				accept.transform.renderer.enabled = false;
				
				//camera shake

				if(m_bIsShake)
				{
					float  shakeEffect_x = Random.Range(-3.00f,4.00f);
					float  shakeEffect_y = Random.Range(-3.00f,4.00f);
					Camera.main.transform.position = new Vector3(shakeEffect_x,shakeEffect_y,-10);
				}
			}
			// Unity's null check is also true for a destroyed tank, so a killed target triggers a
			// new search.
			if(tank == null )
			{
				findTargetTank();
				// Types 7 and 11 have a continuous fire effect with sound, switched off while
				// there is no target.
				if(typeArt == 7 || typeArt == 11) 
				{
					fire.SetActive(false);
					audio.enabled = false;
				}
			}
			else
			{
				// A target that leaves range is dropped, and a new one is searched for on the next
				// frame.
				if(distance(tank) <= GamePlay.m_fRange[typeArt])
				{
					chassis.transform.rotation = Quaternion.Euler(rotateCal(transform.position,tank.transform.position));
					
					if(typeArt == 7 || typeArt == 11) 
					{
						fire.SetActive(true);
						if(GamePlay._iSound == 1)
						{
							audio.enabled = true;
						}
						fire.transform.rotation = Quaternion.Euler(rotateCal(transform.position,tank.transform.position));
					}
					
					// The timer advances only while a target is in range; when it reaches this
					// type's reload, it resets and fires one volley.
					m_fTime += Time.deltaTime;
					if (m_fTime >= GamePlay.m_fReload[typeArt])
					{
						m_fTime = 0f;
						switch (typeArt)
						{
						case 0:
							GameObject bullet0 = Resources.Load("bullet0", typeof(GameObject)) as GameObject;
							bullet0.transform.position = transform.position;
							bullet0.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet0);
							break;
						case 1:
							GameObject bullet1 = Resources.Load("bullet1", typeof(GameObject)) as GameObject;
							bullet1.transform.position = transform.position;
							bullet1.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet1);
							break;
						case 2:
							// Rocket types fill a free slot in the rocket array; if all five are
							// in flight, no rocket is launched this cycle.
							rocketArt2();
							break;
						case 3:
							GameObject bullet3 = Resources.Load("bullet3", typeof(GameObject)) as GameObject;
							bullet3.transform.position = transform.position;
							bullet3.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet3);
							break;
						case 4:
							GameObject bullet4 = Resources.Load("bullet4", typeof(GameObject)) as GameObject;
							bullet4.transform.position = transform.position;
							bullet4.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet4);
							break;
						case 5:
							rocketArt5();
							break;
						case 6:
							GameObject bullet6 = Resources.Load("bullet6", typeof(GameObject)) as GameObject;
							bullet6.transform.position = transform.position;
							bullet6.transform.localRotation = chassis.transform.localRotation;
							// Two bullets, offset 20 units to either side along the chassis's
							// local up axis.
							bullet6.transform.Translate(Vector3.up*(-20));
							Instantiate(bullet6);
							
							GameObject bullet6_0 = Resources.Load("bullet6", typeof(GameObject)) as GameObject;
							bullet6_0.transform.position = transform.position;
							bullet6_0.transform.localRotation = chassis.transform.localRotation;
							bullet6_0.transform.Translate(Vector3.up*(20));
							Instantiate(bullet6_0);
							break;
						case 7:
							GameObject bullet7 = Resources.Load("bullet7", typeof(GameObject)) as GameObject;
							bullet7.transform.position = transform.position;
							bullet7.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet7);
							break;
						case 8:
							GameObject bullet8 = Resources.Load("bullet8", typeof(GameObject)) as GameObject;
							bullet8.transform.position = transform.position;
							bullet8.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet8);
							break;
						case 9:
							rocketArt9();
							break;
						case 10:
							GameObject bullet10 = Resources.Load("bullet10", typeof(GameObject)) as GameObject;
							bullet10.transform.position = transform.position;
							bullet10.transform.localRotation = chassis.transform.localRotation;
							bullet10.transform.Translate(Vector3.up*(-20));
							Instantiate(bullet10);
							// The second bullet, offset +20, follows after half the reload time.
							Invoke("bulletArt10", GamePlay.m_fReload[typeArt]/2);
							break;
						case 11:
							GameObject bullet11 = Resources.Load("bullet11", typeof(GameObject)) as GameObject;
							bullet11.transform.position = transform.position;
							bullet11.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet11);
							break;
						case 12:
							GameObject bullet12 = Resources.Load("bullet12", typeof(GameObject)) as GameObject;
							bullet12.transform.position = transform.position;
							bullet12.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet12);
							break;
						case 13:
							rocketArt13();
							break;
						case 14:
							GameObject bullet14 = Resources.Load("bullet14", typeof(GameObject)) as GameObject;
							bullet14.transform.position = transform.position;
							bullet14.transform.localRotation = chassis.transform.localRotation;
							Instantiate(bullet14);
							break;
						case 15:
							rocketArt15();
							break;
						case 16:
							rocketArt16();
							break;
						case 17:
							rocketArt17();
							break;
						default:
							break;
						}
					}
				}
				else
					tank = null;
			}
			// Placed turrets ignore clicks while the shop or upgrade panel is open.
			if(GamePlay.shop == 1 || Upgrade.isCall == true)
			{
				transform.collider2D.enabled = false;
			}
			else 
			{
				transform.collider2D.enabled = true;
			}
		}
		// The shadow follows 8 units below the turret in every state.
		shadow.transform.position = new Vector3(0,-8,0) + transform.position;
		controlRocket();
	}
	/// <summary>
	/// Returns a z-only Euler angle that turns local negative x toward the target: a target to the
	/// right gives -180°, one to the left 0°, one straight above -90°. Coincident points give zero
	/// rotation.
	/// </summary>
	private Vector3 rotateCal(Vector3 currentPos, Vector3 targetPos)
	{
		Vector3 direction = targetPos - currentPos;
		float distance = Vector3.Distance(currentPos,targetPos);
		Vector3 rotation = new Vector3(0,0,0);
		if(distance!=0){
			float sin = direction.y/distance;
			float cos = direction.x/distance;
			if(cos>=0)
			{
				rotation.z = -Mathf.PI +Mathf.Asin(sin);
			}
			else
			{
				rotation.z = -Mathf.Asin(sin);
			}												
			rotation.z =Mathf.Rad2Deg* rotation.z;
		}
		return rotation;
	}
	/// <summary>
	/// Each frame, every live rocket either explodes with rocket_bang when the target is gone, or
	/// turns toward the target and moves to it at 240 units per second.
	/// </summary>
	private void controlRocket()
	{
		for (int i = 0; i < m_iMaxRocket; i++)
		{
			if (rocket[i] != null)
				if (tank == null)
				{
					GameObject bang = Resources.Load("rocket_bang", typeof(GameObject)) as GameObject;
					bang.transform.position = rocket[i].transform.position;
					bang.transform.localRotation = rocket[i].transform.localRotation;
					Instantiate(bang);
					Destroy(rocket[i]);
					m_bRocketBang = true;
				}
				else
					if (m_bRocketBang == false)
					{
						Vector3 endPos = tank.transform.position;
						Vector3 currPos = rocket[i].transform.position;
						rocket[i].transform.rotation = Quaternion.Euler(rotateCal(currPos,endPos));
						float moveDistance = 240  * Time.deltaTime;
						rocket[i].transform.position = Vector3.MoveTowards(currPos, endPos, moveDistance);
					}
		}
	}
	/// <summary>
	/// Launches one rocket of this type into the first free slot and re-enables homing; it does
	/// nothing when all slots are taken.
	/// </summary>
	private void rocketArt2()
	{
		for (int i = 0; i < m_iMaxRocket; i ++)
		{
			if (rocket[i] == null)
			{
				GameObject bullet = Resources.Load("bullet2", typeof(GameObject)) as GameObject;
				bullet.transform.position = transform.position;
				bullet.transform.localRotation = chassis.transform.localRotation;
				rocket[i] = (GameObject)Instantiate(bullet);
				m_bRocketBang = false;
				break;
			}
		}
	}
	/// <summary>
	/// Same as rocketArt2, with bullet5.
	/// </summary>
	private void rocketArt5()
	{
		for (int i = 0; i < m_iMaxRocket; i ++)
		{
			if (rocket[i] == null)
			{
				GameObject bullet = Resources.Load("bullet5", typeof(GameObject)) as GameObject;
				bullet.transform.position = transform.position;
				bullet.transform.localRotation = chassis.transform.localRotation;
				rocket[i] = (GameObject)Instantiate(bullet);
				m_bRocketBang = false;
				break;
			}
		}
	}
	/// <summary>
	/// Same as rocketArt2, with bullet9.
	/// </summary>
	private void rocketArt9()
	{
		for (int i = 0; i < m_iMaxRocket; i ++)
		{
			if (rocket[i] == null)
			{
				GameObject bullet = Resources.Load("bullet9", typeof(GameObject)) as GameObject;
				bullet.transform.position = transform.position;
				bullet.transform.localRotation = chassis.transform.localRotation;
				rocket[i] = (GameObject)Instantiate(bullet);
				m_bRocketBang = false;
				break;
			}
		}
	}
	/// <summary>
	/// Same as rocketArt2, with bullet13.
	/// </summary>
	private void rocketArt13()
	{
		for (int i = 0; i < m_iMaxRocket; i ++)
		{
			if (rocket[i] == null)
			{
				GameObject bullet = Resources.Load("bullet13", typeof(GameObject)) as GameObject;
				bullet.transform.position = transform.position;
				bullet.transform.localRotation = chassis.transform.localRotation;
				rocket[i] = (GameObject)Instantiate(bullet);
				m_bRocketBang = false;
				break;
			}
		}
	}
	private void rocketArt15()
	{
		for (int i = 0; i < m_iMaxRocket; i ++)
		{
			if (rocket[i] == null)
			{
				GameObject bullet = Resources.Load("bullet15", typeof(GameObject)) as GameObject;
				bullet.transform.position = transform.position;
				bullet.transform.localRotation = chassis.transform.localRotation;
				rocket[i] = (GameObject)Instantiate(bullet);
				m_bRocketBang = false;
				break;
			}
		}
	}
	private void rocketArt16()
	{
		for (int i = 0; i < m_iMaxRocket; i ++)
		{
			if (rocket[i] == null)
			{
				GameObject bullet = Resources.Load("bullet16", typeof(GameObject)) as GameObject;
				bullet.transform.position = transform.position;
				bullet.transform.localRotation = chassis.transform.localRotation;
				rocket[i] = (GameObject)Instantiate(bullet);
				m_bRocketBang = false;
				break;
			}
		}
	}
	private void rocketArt17()
	{
		for (int i = 0; i < m_iMaxRocket; i ++)
		{
			if (rocket[i] == null)
			{
				GameObject bullet = Resources.Load("bullet17", typeof(GameObject)) as GameObject;
				bullet.transform.position = transform.position;
				bullet.transform.localRotation = chassis.transform.localRotation;
				rocket[i] = (GameObject)Instantiate(bullet);
				m_bRocketBang = false;
				break;
			}
		}
	}
	/// <summary>
	/// Delayed second shot of type 10, offset +20 along local up and using the chassis rotation at
	/// call time.
	/// </summary>
	private void bulletArt10()
	{
		GameObject bullet10 = Resources.Load("bullet10", typeof(GameObject)) as GameObject;
		bullet10.transform.position = transform.position;
		bullet10.transform.localRotation = chassis.transform.localRotation;
		bullet10.transform.Translate(Vector3.up*(20));
		Instantiate(bullet10);
	}
	/// <summary>
	/// Used by findTargetTank; a null list entry measures 1500, so it counts as in range only if
	/// the range is at least 1500.
	/// </summary>
	private float Distance(GameObject tank)
	{
		if(tank!=null)
		{
			return Vector3.Distance(transform.position,tank.transform.position);
		}
		return 1500f;
	}
	/// <summary>
	/// Takes the first tank in list order within range, not the nearest; if none qualifies, tank
	/// stays null.
	/// </summary>
	private void findTargetTank()
	{
		int countTank = GamePlay.tanks.Count;
		if(countTank == 0) 
		{
			tank = null;
			return;
		}
		for(int i = 0 ; i< countTank; i++)
		{
			GameObject temp = GamePlay.tanks[i];
			if(GamePlay.m_fRange[typeArt] >= Distance(temp))
			{
				tank = temp;
				break;
			}
		}
	}
	/// <summary>
	/// Used for the keep-in-range check; null measures 10000.
	/// </summary>
	private float distance(GameObject tank)
	{
		if(tank!=null)
		{
			return Vector3.Distance(transform.position,tank.transform.position);
		}
		return 10000f;
	}
	/// <summary>
	/// Invoked 0.6 s after placement, and from OnDestroy if a shake is still running; it returns
	/// the camera to (0,0,-10).
	/// </summary>
	void ResetShake ()
	{
		m_bIsShake = false;
		Camera.main.transform.position = new Vector3(0,0,-10);
	}
	/// <summary>
	/// Confirms or discards a drag placement for types 0–2 after release.
	/// </summary>
	private void FixedUpdate()
	{
		if(GamePlay._bPause) 
		{
			return;
		}
		if(typeArt > 2) return;
		
		if(up)
		{
			// Released while overlapping before being placed: the turret is removed without
			// charging.
			if(background &&!done)
			{
				Destroy(gameObject);
			}
			else
			{
				if (m_bCheckPother == false)
				{
					GameObject pother = Resources.Load("pother", typeof(GameObject)) as GameObject;
					pother.transform.position = transform.position;
					Instantiate(pother);
					m_bCheckPother = true;
					m_bIsShake = true;
					Invoke("ResetShake",0.6f);
				}
				
				// Runs on every FixedUpdate while up: it switches to the player layer, freezes
				// rotation, makes the body kinematic, and sets sorting order 8 for itself and its
				// first child and 7 for its second.
				gameObject.layer = LayerMask.NameToLayer("player");
				done = true;
						
				transform.rigidbody2D.fixedAngle = true;
				transform.rigidbody2D.isKinematic = true;
						
				gameObject.renderer.sortingOrder = 8;
				gameObject.transform.GetChild(0).renderer.sortingOrder = 8;
				gameObject.transform.GetChild(1).renderer.sortingOrder = 7;
						
						
				if(!checkDone)
				{
				checkDone = true;
				GamePlay._iTotalMoney -= GamePlay._iPrice[typeArt];
				}
			}
		}
		if(background)
		{
			background = false;
		}
	}
	/// <summary>
	/// A placed turret touched by a tank explodes with bang_01 and is destroyed; OnDestroy then
	/// clears its rockets and any shake.
	/// </summary>
	void OnCollisionEnter2D (Collision2D coll) {
		if(done)
		{
			if(coll.gameObject.tag == "tank")
			{
				GameObject bang = Resources.Load("bang_01", typeof(GameObject)) as GameObject;
				bang.transform.position = transform.position;
				Instantiate(bang);
				Destroy(gameObject);	
			}
		}
	}
	void OnCollisionStay2D(Collision2D coll)
	{
		background = true;	
	}
	/// <summary>
	/// Selecting the turret shows its range circle and hands its type, position and click time to
	/// Upgrade and its transform to UpgradeDetail.
	/// </summary>
	void OnMouseDown() 
	{
		if(GamePlay._bPause) 
		{
			return;
		}
		GamePlay.isTouchButton = true;
		GamePlay.isCycle = true;
		Vector3 scale = new Vector3(GamePlay.m_fRange[typeArt]/150f,GamePlay.m_fRange[typeArt]/150f,1);
		GamePlay.scale = scale;
		GamePlay.posCycle = transform.position;
		
		Upgrade.typeArti = typeArt;
		Upgrade.action = 0;
		Upgrade.startPoint = transform.position;
		Upgrade.startTime = Time.time;
		
		UpgradeDetail.curArt = transform;
	}
	/// <summary>
	/// Removes the turret's rockets along with it, and restores the camera if a shake was running.
	/// </summary>
	void OnDestroy()
	{
		if(m_bIsShake)
			ResetShake();
		for (int i = 0; i < m_iMaxRocket; i++)
			Destroy(rocket[i]);
	}
}
