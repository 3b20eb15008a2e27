/*
 * Moves a projectile left along its local axis each frame until it has covered the range that
 * GamePlay.m_fRange gives for its m_iType, then destroys it. On touching a tank or tunnel it
 * spawns an impact effect chosen by type group, hides itself, and removes its collider and then
 * itself on timers.
 */
using UnityEngine;

public class BulletControl : MonoBehaviour {
	float m_fDistance;
	float m_fSpeed =800f;
	public int 	m_iType;
	// Use this for initialization
	void Start () {
		// Types 7 and 11 start silently; every other type plays its clip only while the global
		// sound flag is 1.
		if(m_iType != 7 &&
		   m_iType != 11  &&
		   GamePlay._iSound  == 1) {
			audio.Play ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GamePlay._bPause){
			return;
		}
		// This script never moves or range-limits these types or type 2.
		if(m_iType == 5 || m_iType == 9 || m_iType == 13 || m_iType == 15 || m_iType == 16 || m_iType == 17){
			return;
		}
		if(m_iType == 2){
			return;
		}
		transform.Translate(Vector3.left * Time.deltaTime * m_fSpeed);
		// Travel is summed per frame rather than measured from the start point: at speed 800 and a
		// 0.02s frame it grows by 16, so a range of 400 is reached after 25 frames.
		m_fDistance += Time.deltaTime *m_fSpeed;
		if(m_fDistance>=GamePlay.m_fRange[m_iType]){
			Destroy(this.gameObject);
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.tag == "tank" || coll.gameObject.tag == "tunnel"){
			if(m_iType == 0 || m_iType == 3 || m_iType == 6 || m_iType == 10 || m_iType == 14){
				GameObject _temp = Resources.Load ("bom_00") as GameObject;
				// The pose is written onto the loaded prefab before Instantiate, so the clone
				// appears where the bullet hit.
				_temp.transform.position = transform.position;
				_temp.transform.rotation = transform.rotation;
				Instantiate(_temp);
			}
			
			if(m_iType == 2 || m_iType == 5 || m_iType == 9 || m_iType == 13 || m_iType == 15 || m_iType == 16 || m_iType == 17){
				GameObject _temp = Resources.Load ("rocket_bang") as GameObject;
				_temp.transform.position = transform.position;
				_temp.transform.localRotation = transform.localRotation;
				Instantiate(_temp);
			}
			
			transform.renderer.enabled = false;
			Invoke ("DisableCollider",0.1f);
			Invoke ("BulletBang",0.8f);
		}
	}
	
	void DisableCollider()
	{
		transform.collider2D.enabled = false;
	}
	
	void BulletBang()
	{
		Destroy(this.gameObject);
	}
}
