// The start: does Unity's part for the game on the engine stand-in (stubs/UnityEngine) and no more. It registers
// every prefab that the scripts load, builds each scene when the game loads it, runs 30 frames a second and plays
// mission 1 as a player would, through the mouse only. The art is blank: sprites and placeholders with no image.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
	public const float FRAME = 1f / 30f;

	// where each map's path ends, as TankControl drives it: the base stands there
	static readonly float[,] s_base = { { -288, -408 }, { -288, 108 }, { -288, 200 }, { 61, -112 }, { -288, -410 },
		{ 288, -400 }, { 25, -512 }, { 288, -450 }, { -50, -512 }, { -200, -512 }, { 288, -50 }, { -288, -400 },
		{ 40, 180 }, { -180, -512 }, { 180, -512 }, { 180, -201 }, { -220, 48 }, { 78, -300 }, { 320, 180 },
		{ 180, -512 }, { 180, -512 } };

	// an object with a sprite and a sound, and a collider where it is touched or hit
	public static GameObject Make (string name, float x, float y, float radius = 0f, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		if (radius > 0f)
			go.AddComponent<CircleCollider2D>().radius = radius;
		go.transform.position = new Vector3(x, y, 0);
		go.transform.parent = parent;
		return go;
	}

	public static GameObject Prefab (GameObject go)
	{
		Engine.AddPrefab(go);
		return go;
	}

	public static void Prefabs ()
	{
		for (int type = 0; type < 16; type++)
		{
			GameObject tank = Make("tank" + type, 2000, 2000, 25);
			tank.tag = "tank";
			TankControl control = tank.AddComponent<TankControl>();
			control.tankType = type;
			control.health = Make("hp_1", 2000, 2030, 0, Make("hp_0", 2000, 2030, 0, tank.transform).transform).transform;
			control.shadow = Make("tankShadow", 2000, 1990, 0, tank.transform).transform;
			Prefab(tank);
		}
		for (int type = 0; type < 18; type++)
		{
			Bullet(type);
			Artillery(type);
		}
		foreach (string icon in new[] { "lock", "unlock", "target" })
			Prefab(Make(icon, 0, 0)).renderer.enabled = false;
		Prefab(Make("pother", 0, 0)).AddComponent<AnimationPother>();
		Prefab(Make("ani_upgrade", 0, 0)).AddComponent<AnimationUpgrade>();
		foreach (string bang in new[] { "bang_00", "bang_01", "bang_02", "bom_00", "rocket_bang" })
			Prefab(Make(bang, 0, 0)).AddComponent<ControlBang>()._fTimeBang = 1f;
		foreach (int type in new[] { 1, 4, 8, 12 })
			Prefab(Make("freeze_" + type.ToString("00"), 0, 0)).AddComponent<ControlFreeze>()._iType = type;
		Prefab(Make("hole_bang", 0, 0)).AddComponent<HoleBang>();
		GameObject pause = Prefab(Make("pause", 0, 0));
		pause.tag = "pause";
		Make("resume", 0, 150, 50, pause.transform).AddComponent<ButtonResume>();
		Make("replay", 0, 30, 50, pause.transform).AddComponent<ButtonReplay>();
		Make("to_level", 0, -90, 50, pause.transform).AddComponent<ButtonToLevel>();
		Make("to_menu", 0, -210, 50, pause.transform).AddComponent<ButtonMenu>();
		GameObject popup = Prefab(Make("popup_rate", 0, 0));
		popup.AddComponent<PopupRate>();
		Make("rate_popup", -100, 100, 40, popup.transform).AddComponent<ButtonRatePopup>();
		Make("no_thanks", 100, 100, 40, popup.transform).AddComponent<ButtonNoThanks>();
		GameObject victory = EndScreen("victory");
		victory.AddComponent<Victory>();
		Make("next", 120, -150, 50, victory.transform).AddComponent<ButtonNextWin>();
		EndScreen("defeat").AddComponent<Defeat>();
	}

	static GameObject EndScreen (string name)
	{
		GameObject screen = Prefab(Make(name, 0, 0));
		Make("replay", 0, -150, 50, screen.transform).AddComponent<ButtonReplay>();
		Make("to_level", -120, -150, 50, screen.transform).AddComponent<ButtonToLevel>();
		return screen;
	}

	// the blank sprites that a script's scene gives it, each named after its field
	static T Sprites<T> (T script) where T : Component
	{
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Sprite))
				field.SetValue(script, new Sprite { name = field.Name });
		return script;
	}

	static void Bullet (int type)
	{
		GameObject bullet = Prefab(Make("bullet" + type, 0, 0, 6));
		bullet.tag = "bullet" + type;
		bullet.AddComponent<BulletControl>().m_iType = type;
	}

	// 7 and 11 throw flame: their fire is a particle emitter
	static void Artillery (int type)
	{
		GameObject art = Make("Artillery" + type, 1000, 0, 30);
		art.AddComponent<Rigidbody2D>();
		ControlArt control = Sprites(art.AddComponent<ControlArt>());
		control.typeArt = type;
		control.chassis = Make("chassis", 1000, 0, 0, art.transform).transform;
		control.shadow = Make("shadow", 1000, -8, 0, art.transform).transform;
		control.accept = Make("accept", 1000, 0, 0, art.transform).transform;
		if (type == 7 || type == 11)
		{
			control.fire = Make("fire", 1000, 0, 0, art.transform);
			control.fire.AddComponent<ParticleEmitter>();
			control.fire.AddComponent<ParticleSortLayerScript>();
		}
		Prefab(art);
	}

	static void Doors ()
	{
		DoorControl doors = Make("doors", 0, 0).AddComponent<DoorControl>();
		doors.door_top = Make("door_top", 0, 250, 0, doors.transform).transform;
		doors.door_buttom = Make("door_buttom", 0, -249, 0, doors.transform).transform;
	}

	public static void Build (string level)
	{
		Doors();
		if (level == "menu")
		{
			Make("menu", 0, 0).AddComponent<Menu>();
			ButtonPlay play = Make("play", 0, -100, 80).AddComponent<ButtonPlay>();
			play.buttonText = Make("play_image", 0, -100, 0, play.transform);
			play.buttonText.AddComponent<ImagePlay>();
			Sprites(Make("sound", -200, 400, 40).AddComponent<ButtonSound>());
			Sprites(Make("music", 200, 400, 40).AddComponent<ButtonMusic>());
			ButtonRate rate = Make("rate", 0, 300, 40).AddComponent<ButtonRate>();
			rate.left = Make("rate_left", -77, 300).transform;
			rate.right = Make("rate_right", 83, 300).transform;
			ButtonUpdate update = Make("update", 0, 180, 40).AddComponent<ButtonUpdate>();
			update.left = Make("update_left", -77, 180).transform;
			update.right = Make("update_right", 83, 180).transform;
			Make("more", -200, -400, 40).AddComponent<ButtonMore>();
			Make("fb", 200, -400, 40).AddComponent<ButtonFB>();
		}
		else if (level == "level")
		{
			Level select = Make("level", 0, 0).AddComponent<Level>();
			select.labelLevel = Make("label", 0, 300);
			select.labelLevel.AddComponent<Text>();
			for (int i = 0; i < 3; i++)
				select.star[i] = Make("star", -60 + 60 * i, 250).transform;
			select.bgsprite = new Sprite[22];
			for (int i = 0; i < 21; i++)
			{
				ButtonLevel button = Make("mission" + i, 0, 0, 100).AddComponent<ButtonLevel>();
				button._iType = i;
				button.lockIconPrefab = (GameObject)Resources.Load("lock");
				button.unlockIconPrefab = (GameObject)Resources.Load("unlock");
				button.targetIconPrefab = (GameObject)Resources.Load("target");
				select.buttonLevel[i] = button.transform;
			}
			Make("prev", -250, -300, 40).AddComponent<ButtonPrevLevel>();
			Make("next", 250, -300, 40).AddComponent<ButtonNextLevel>();
			Make("back", -250, 450, 40).AddComponent<ButtonBackLevel>();
		}
		else if (level == "gameplay")
		{
			GamePlay play = Make("gameplay", 0, 0).AddComponent<GamePlay>();
			play.cycle = Make("cycle", 0, 0, 0, play.transform).transform;
			play.gameObject.AddComponent<Battle>();
			for (int i = 0; i < 3; i++)
				Make("shop" + i, 200 - 200 * i, -470, 40).AddComponent<ButtonShop>().numButton = i;
			// a UI button: the host's click calls its MenuCallPause
			Make("pause_button", 250, 450).AddComponent<ButtonPause>();
			// a rock beside the path, where an artillery can't stand
			Make("rock", -180, 300, 40).AddComponent<ColliderContr>();
			Upgrade panel = Sprites(Make("upgrade", 0, 0).AddComponent<Upgrade>());
			for (int i = 0; i < 3; i++)
			{
				GameObject button = Make("upgrade" + i, -70 + 70 * i, 0, 30, panel.transform);
				button.tag = "PanelShop" + i;
				button.AddComponent<UpgradeDetail>().typeButton = i;
			}
			panel.transform.localScale = new Vector3(0, 0, 0);
			// Next after the last mission loads a map that has no path, and no base
			if (GamePlay._iMap < s_base.GetLength(0))
				Make("base", s_base[GamePlay._iMap, 0], s_base[GamePlay._iMap, 1], 30).tag = "base";
		}
	}

	public static void Frames (float seconds)
	{
		for (float time = 0f; time < seconds; time += FRAME)
			Engine.RunFrame(FRAME);
	}

	// the mouse at a point of the world, as the camera at rest shows it
	public static void Mouse (float x, float y, bool held)
	{
		float pixelsPerUnit = Screen.height / 1024f;
		Engine.SetMouse(x * pixelsPerUnit + Screen.width / 2f, y * pixelsPerUnit + Screen.height / 2f, held);
		Engine.RunFrame(FRAME);
	}

	public static void Tap (float x, float y)
	{
		Mouse(x, y, true);
		Mouse(x, y, false);
	}

	public static void Drag (float fromX, float fromY, float toX, float toY)
	{
		for (int step = 0; step <= 15; step++)
			Mouse(fromX + (toX - fromX) * step / 15f, fromY + (toY - fromY) * step / 15f, true);
		Mouse(toX, toY, false);
	}

	static int Count (string name)
	{
		return Engine.scene.Count(go => go.name == name);
	}

	static void Main ()
	{
		Prefabs();
		Engine.onLoadLevel = level => { Console.WriteLine("scene: " + level); Build(level); };
		Application.LoadLevel("menu");
		Frames(1.5f);
		Tap(0, -100);
		Frames(3f);
		Tap(0, 0);
		Frames(3f);
		// the artillery is held above the finger, less so near the bottom: it stands inside the path's last loop
		Drag(200, -470, 128, -395);
		Frames(0.1f);
		Console.WriteLine("money after the purchase: " + GamePlay._iTotalMoney);
		// each destroyed tank leaves a hole, that fades away
		HashSet<GameObject> holes = new HashSet<GameObject>();
		for (float time = 0f; time < 600f && !GamePlay._bPause; time += FRAME)
		{
			Engine.RunFrame(FRAME);
			holes.UnionWith(Engine.scene.Where(go => go.name == "hole_bang(Clone)"));
		}
		Frames(1f);
		Console.WriteLine("tanks destroyed: " + holes.Count + ", through: " + GamePlay._iCountTankBase);
		Console.WriteLine("end screen: " + (Count("victory(Clone)") > 0 ? "victory" : Count("defeat(Clone)") > 0 ? "defeat" : "none"));
		Console.WriteLine("saved level: " + PlayerPrefs.GetInt("level") + ", star0: " + PlayerPrefs.GetInt("star0"));
	}
}
