/*
 * Animates two door halves from the static _iStatus: 2 closes them toward y 250 and -250, 1 opens
 * them toward 800 and -800, and other values leave them still.
 */
using UnityEngine;

public class DoorControl : MonoBehaviour
{
	
	public Transform door_top;
	public Transform door_buttom;
	
	/// <summary>
	/// Speed is shared by both states and never reset: closing adds 1000 per second and opening
	/// subtracts it.
	/// </summary>
	private float m_fVelocity = 1500f, m_fAcceleration = 1000f;
	public static int _iStatus = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(_iStatus == 2)
		{
			if (door_top.position.y >250)
			{
				m_fVelocity += m_fAcceleration * Time.deltaTime;
				door_top.Translate(Vector3.down * Time.deltaTime * m_fVelocity);
			}
			else door_top.position = new Vector3(0,250,0);
			if (door_buttom.position.y<-250)
				door_buttom.Translate(Vector3.up * Time.deltaTime * m_fVelocity);
			else door_buttom.position = new Vector3(0,-249,0);
		}
		
		if(_iStatus == 1)
		{
			if (door_top.position.y <800)
			{
				m_fVelocity -= m_fAcceleration * Time.deltaTime;
				door_top.Translate(Vector3.up * Time.deltaTime * m_fVelocity);
			}
			
			if (door_buttom.position.y > -800)
			door_buttom.Translate(Vector3.down * Time.deltaTime * m_fVelocity);
		}
		
	}
}
