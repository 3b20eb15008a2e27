/*
 * Animates a pop-up panel in and out, and fills its three child panels according to a shared item
 * type. Other code drives it through static fields. It sets typeArti, startPoint and startTime,
 * then sets action to 0 to grow the panel from startPoint to a fixed point over 0.3 seconds, or to
 * 1 to shrink it back and hide it. While the panel is shown, Update calls changeTexture every
 * frame. changeTexture picks sprites for the three tagged panels by typeArti and halves the alpha
 * of the first panel (and, for one type, the third) when GamePlay._iTotalMoney is below the
 * matching GamePlay._iPrice entry. Start must run before the first show, because changeTexture
 * reads the panels that Start looks up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour
{
	/// <summary>
	/// Set to true on every frame of the show branch and to false on every frame of the hide
	/// branch, so it tracks which way the panel last moved; it stays false until the first show.
	/// </summary>
	public static bool isCall = false;
	private Transform upgrade0;
	private Transform upgrade1;
	private Transform upgrade2;
	private SpriteRenderer sr0;
	private SpriteRenderer sr1;
	private SpriteRenderer sr2;
	/// <summary>
	/// texture_sell_N goes on the middle panel (PanelShop1) when typeArti is N, for each N from 0
	/// to 17.
	/// </summary>
	public Sprite texture_sell_0;
	public Sprite texture_sell_1;
	public Sprite texture_sell_2;
	public Sprite texture_sell_3;
	public Sprite texture_sell_4;
	public Sprite texture_sell_5;
	public Sprite texture_sell_6;
	public Sprite texture_sell_7;
	public Sprite texture_sell_8;
	public Sprite texture_sell_9;
	public Sprite texture_sell_10;
	public Sprite texture_sell_11;
	public Sprite texture_sell_12;
	public Sprite texture_sell_13;
	public Sprite texture_sell_14;
	public Sprite texture_sell_15;
	public Sprite texture_sell_16;
	public Sprite texture_sell_17;

	/// <summary>
	/// textureN goes on PanelShop0 (texture7 on PanelShop2) and is always paired with an
	/// affordability check against GamePlay._iPrice[N]; for example, typeArti 4 shows texture8 and
	/// compares the money with _iPrice[8].
	/// </summary>
	public Sprite texture3;
	public Sprite texture4;
	public Sprite texture5;
	public Sprite texture6;
	public Sprite texture7;
	public Sprite texture8;
	public Sprite texture9;
	public Sprite texture10;
	public Sprite texture11;
	public Sprite texture12;
	public Sprite texture13;
	public Sprite texture14;
	public Sprite texture15;
	public Sprite texture16;
	public Sprite texture17;

	/// <summary>
	/// Animation mode read by Update: 0 shows the panel, 1 hides it, and any other value (including
	/// the initial -1) leaves the transform and renderer untouched.
	/// </summary>
	public static int action = -1;

	/// <summary>
	/// Selects the case in changeTexture; values outside 0 to 17 match no case and leave the panels
	/// as they were.
	/// </summary>
	public static int typeArti;

	/// <summary>
	/// Time.time when the current show or hide began; animation progress is (Time.time - startTime)
	/// / duration.
	/// </summary>
	public static float startTime;

	/// <summary>
	/// World position the panel grows out of and shrinks back into.
	/// </summary>
	public static Vector3 startPoint;
	
	private Vector3 startScale = new Vector3(0.0f, 0.0f, 0.0f);
	
	private Vector3 endScale = new Vector3(1.0f, 1.0f, 1.0f);
	
	/// <summary>
	/// Seconds taken by one full show or hide.
	/// </summary>
	private float duration = 0.3f;
	
	/// <summary>
	/// Fixed position the panel rests at when fully shown.
	/// </summary>
	private Vector3 endPoint = new Vector3(-200.0f, -200.0f, 0.0f);

	// Use this for initialization
	void Start ()
	{
		// Each tag must exist in the scene when Start runs; otherwise FindGameObjectWithTag
		// returns null and reading .transform on it throws.
		upgrade0 = GameObject.FindGameObjectWithTag ("PanelShop0").transform;
		upgrade1 = GameObject.FindGameObjectWithTag ("PanelShop1").transform;
		upgrade2 = GameObject.FindGameObjectWithTag ("PanelShop2").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Vector3.Lerp clamps its factor to 0..1, so once duration has passed the panel stays at
		// the end values. Example: 0.15 s after startTime the factor is 0.15 / 0.3 = 0.5, so the
		// panel sits halfway between startPoint and (-200, -200, 0) at half scale.
		if (action == 0) {
						
			if (!isCall)
				isCall=true;
			// Runs every frame while the panel is shown rather than once, so the dimming follows
			// GamePlay._iTotalMoney as it changes.
			changeTexture();
			// The show branch never disables the renderer; only the hide branch does, after it
			// finishes.
			transform.renderer.enabled=true;
			transform.position = Vector3.Lerp (startPoint, endPoint, (Time.time - startTime) / duration);
			transform.localScale = Vector3.Lerp (startScale, endScale, (Time.time - startTime) / duration);

						
		} else if (action == 1) {

			if(isCall)
				isCall=false;
			// The shrink runs from the end values back to the start values, mirroring the show
			// branch with the same timing.
			transform.position = Vector3.Lerp (endPoint, startPoint, (Time.time - startTime) / duration);
			
			transform.localScale = Vector3.Lerp (endScale, startScale, (Time.time - startTime) / duration);
			
			// The panel is hidden only once the factor reaches 1, so it stays visible for the
			// whole 0.3 s shrink.
			if ((Time.time - startTime) / duration >= 1.0f) {
				transform.renderer.enabled=false;
			}
			
		}

	}

	/// <summary>
	/// In every case, all three renderers are first switched on, and then the panels the type does
	/// not use are switched off again. upgradeNSR.renderer is the same component as
	/// upgradeN.transform.renderer, so the later false wins and this order must be kept.
	/// </summary>
	void changeTexture(){
		SpriteRenderer upgrade0SR= upgrade0.GetComponent<SpriteRenderer> ();
		SpriteRenderer upgrade1SR = upgrade1.GetComponent<SpriteRenderer> ();
		SpriteRenderer upgrade2SR  = upgrade2.GetComponent<SpriteRenderer> ();

		switch(typeArti){

		case 0:
			// Full alpha when the money is at least _iPrice[3] (equal counts as affordable), half
			// alpha otherwise; only alpha is changed, and the material's RGB is kept.
			Color SprightColor0 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [3]) {
				SprightColor0.a = 1f;
			} else {
				SprightColor0.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor0;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture3;
			upgrade1SR.sprite = texture_sell_0;
			// Turns PanelShop2 back off after it was enabled above, so only the first two panels
			// show for this type.
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 1:
			Color SprightColor1 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [4]) {
				SprightColor1.a = 1f;
			} else {
				SprightColor1.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor1;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture4;
			upgrade1SR.sprite = texture_sell_1;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 2:
			Color SprightColor2 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [5]) {
				SprightColor2.a = 1f;
			} else {
				SprightColor2.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor2;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture5;
			upgrade1SR.sprite = texture_sell_2;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 3:
			Color SprightColor3 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [6]) {
				SprightColor3.a = 1f;
			} else {
				SprightColor3.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor3;

			// Type 3 is the only case that fills PanelShop2, with its own check against _iPrice[7]
			// and the sprite texture7.
			Color SprightColor31 = upgrade2.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [7]) {
				SprightColor31.a = 1f;
			} else {
				SprightColor31.a = 0.5f;
			}
			upgrade2.transform.renderer.material.color = SprightColor31;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture6;
			upgrade1SR.sprite = texture_sell_3;
			upgrade2SR.sprite = texture7;
			
			break;

		case 4:
			Color SprightColor4 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [8]) {
				SprightColor4.a = 1f;
			} else {
				SprightColor4.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor4;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture8;
			upgrade1SR.sprite = texture_sell_4;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 5:
			Color SprightColor5 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [9]) {
				SprightColor5.a = 1f;
			} else {
				SprightColor5.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor5;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture9;
			upgrade1SR.sprite = texture_sell_5;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 6:
			Color SprightColor6 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [10]) {
				SprightColor6.a = 1f;
			} else {
				SprightColor6.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor6;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture10;
			upgrade1SR.sprite = texture_sell_6;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 7:
			Color SprightColor7 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [11]) {
				SprightColor7.a = 1f;
			} else {
				SprightColor7.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor7;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture11;
			upgrade1SR.sprite = texture_sell_7;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 8:
			Color SprightColor8 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [12]) {
				SprightColor8.a = 1f;
			} else {
				SprightColor8.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor8;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture12;
			upgrade1SR.sprite = texture_sell_8;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 9:
			Color SprightColor9 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [13]) {
				SprightColor9.a = 1f;
			} else {
				SprightColor9.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor9;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture13;
			upgrade1SR.sprite = texture_sell_9;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 10:
			Color SprightColor10 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [14]) {
				SprightColor10.a = 1f;
			} else {
				SprightColor10.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor10;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture14;
			upgrade1SR.sprite = texture_sell_10;
			upgrade2SR.renderer.enabled = false;
			
			break;

		// Types 11, 12, 14 and 17 show only the middle panel and do no price check, so PanelShop0
		// keeps whatever alpha it last had.
		case 11:

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.renderer.enabled = false;
			upgrade1SR.sprite = texture_sell_11;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 12:

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.renderer.enabled = false;
			upgrade1SR.sprite = texture_sell_12;
			upgrade2SR.renderer.enabled = false;
			
			break;

		// From here the price index no longer equals typeArti + 3: type 13 checks _iPrice[15],
		// type 15 checks _iPrice[16] and type 16 checks _iPrice[17], each matching the number of
		// the texture shown.
		case 13:
			Color SprightColor13 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [15]) {
				SprightColor13.a = 1f;
			} else {
				SprightColor13.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor13;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture15;
			upgrade1SR.sprite = texture_sell_13;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 14:

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.renderer.enabled = false;
			upgrade1SR.sprite = texture_sell_14;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 15:
			Color SprightColor15 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [16]) {
				SprightColor15.a = 1f;
			} else {
				SprightColor15.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor15;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture16;
			upgrade1SR.sprite = texture_sell_15;
			upgrade2SR.renderer.enabled = false;
			
			break;

		case 16:
			Color SprightColor16 = upgrade0.transform.renderer.material.color;
			if (GamePlay._iTotalMoney >= GamePlay._iPrice [17]) {
				SprightColor16.a = 1f;
			} else {
				SprightColor16.a = 0.5f;
			}
			upgrade0.transform.renderer.material.color = SprightColor16;

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.sprite = texture17;
			upgrade1SR.sprite = texture_sell_16;
			upgrade2SR.renderer.enabled = false;

			break;

		case 17:

			upgrade0.transform.renderer.enabled=true;
			upgrade1.transform.renderer.enabled=true;
			upgrade2.transform.renderer.enabled=true;
			
			upgrade0SR.renderer.enabled = false;
			upgrade1SR.sprite = texture_sell_17;
			upgrade2SR.renderer.enabled = false;
			
			break;
		}
	}
}
