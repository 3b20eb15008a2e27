using System.Linq;
using UnityEngine;
using Xunit;

// the scripts share static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, with the prefabs and scenes that the start (examples/Play) builds.
public abstract class GameTest
{
	protected GameTest ()
	{
		// Static fields outlive a test, so each one the tests touch is put back before the prefabs
		// are built.
		Engine.Reset();
		GamePlay.ResetLevel();
		GamePlay._iMap = 0;
		GamePlay._iSound = 1;
		GamePlay._iMusic = 1;
		GamePlay.isShowRate = false;
		GamePlay.isTouchButton = false;
		DoorControl._iStatus = 0;
		ButtonPlay._bPlay = false;
		Upgrade.action = -1;
		Upgrade.isCall = false;
		Level._iPrevNext = 0;
		PopupRate.isShow = false;
		// rated: back in the menu the rate popup stays away, unless a test asks for it
		PlayerPrefs.SetInt("rate", 1);
		// Prefabs come after the reset, and onLoadLevel is set last, so every
		// Application.LoadLevel builds its scene through Play.Build.
		Play.Prefabs();
		Engine.onLoadLevel = Play.Build;
	}

	protected static void Load (string level)
	{
		Application.LoadLevel(level);
		// One frame runs right after loading, so a test first sees the scene after its opening
		// frame.
		Engine.RunFrame(Play.FRAME);
	}

	protected static GameObject Find (string name)
	{
		return Engine.scene.FirstOrDefault(go => go.name == name);
	}

	// the first object in the scene with that script
	protected static T Find<T> () where T : Component
	{
		// First throws when no object has the script, so the test fails here instead of getting
		// null.
		return Engine.scene.Select(go => go.GetComponent<T>()).First(script => script != null);
	}

	protected static void Tap (Component target)
	{
		Play.Tap(target.transform.position.x, target.transform.position.y);
	}

	protected static int Count (string name)
	{
		return Engine.scene.Count(go => go.name == name);
	}

	protected static float Alpha (GameObject go)
	{
		return go.renderer.material.color.a;
	}

	protected static void Escape ()
	{
		Engine.SetKey(KeyCode.Escape, true);
		Engine.RunFrame(Play.FRAME);
		Engine.SetKey(KeyCode.Escape, false);
	}

	// a prefab's copy, as the scripts make them
	protected static GameObject Spawn (string name, float x, float y)
	{
		GameObject prefab = (GameObject)Resources.Load(name);
		// The prefab itself is moved, so the copy starts at (x, y) and the prefab keeps that
		// position for later copies.
		prefab.transform.position = new Vector3(x, y, 0);
		return (GameObject)Object.Instantiate(prefab);
	}

	// drags an artillery from the shop: it stands 150 units above the finger
	protected static GameObject Place (float x, float y)
	{
		// Place(150, 250) drags the finger to (150, 100).
		Play.Drag(200, -470, x, y - 150);
		Play.Frames(0.1f);
		// The newest copy, since artillery placed earlier have the same name.
		return Engine.scene.Last(go => go.name == "Artillery0(Clone)");
	}

	// the upgrade panel's upgrade, sell and special buttons
	protected static GameObject[] PanelButtons ()
	{
		return new[] { Find("upgrade0"), Find("upgrade1"), Find("upgrade2") };
	}

	// plays mission 1 with one cannon inside the path's last loop until it ends
	protected static void PlayMission ()
	{
		Load("gameplay");
		Play.Frames(1f);
		// The finger stops at (128, -395), so the cannon stands at (128, -245).
		Play.Drag(200, -470, 128, -395);
		// Capped at 300 seconds of game time, so a mission that never pauses cannot hang the test.
		for (float time = 0f; time < 300f && !GamePlay._bPause; time += Play.FRAME)
			Engine.RunFrame(Play.FRAME);
	}
}
