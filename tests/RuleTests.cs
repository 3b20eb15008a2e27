/*
 * Runs the game's scenes and prefabs frame by frame through the GameTest helpers and checks the
 * rules of level selection, damage, rewards, targeting, upgrades and end screens. Each test writes
 * the static state that the game code reads (GamePlay map, money, tank list and base count,
 * Upgrade fields, PlayerPrefs) before it spawns or loads anything. It then advances time with
 * Play.Frames and asserts what changed. Because that state is static, every value a test depends
 * on is set inside that test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the rules that the jobs rest on
public class RuleTests : GameTest
{
	[Fact]
	public void LevelSelectStopsAtItsEndsAndSnapsADragToTheNearestMission ()
	{
		Load("level");
		Play.Frames(1.2f);
		Tap(Find<ButtonPrevLevel>());
		Play.Frames(0.1f);
		Assert.Equal(0, Level._iLevel);
		Assert.Equal(0f, Find("mission0").transform.position.x);

		// A 100-unit drag to the left snaps back to mission0, while a 200-unit drag moves on to
		// mission1.
		Play.Drag(0, -400, -100, -400);
		Assert.Equal(0f, Find("mission0").transform.position.x);
		Play.Drag(0, -400, -200, -400);
		Assert.Equal(1, Level._iLevel);
		Assert.Equal(0f, Find("mission1").transform.position.x);

		// past the last mission comes the next game's page, and no further
		for (int tap = 0; tap < 21; tap++)
			Tap(Find<ButtonNextLevel>());
		Play.Frames(0.1f);
		Assert.Equal(21, Level._iLevel);
		Assert.Equal("Galaxy Defense 2", Find("label").GetComponent<Text>().text);
		Assert.Equal(-291f, Find("mission20").transform.position.x);
	}

	/// <summary>
	/// The map has to be set before the spawn. Destroy only takes effect at the end of the frame,
	/// so the health bar can still be read after the call.
	/// </summary>
	static float HealthAfterHit (int map, int tankType)
	{
		GamePlay._iMap = map;
		GameObject tank = Spawn("tank" + tankType, 2000, 2000);
		Play.Frames(0.1f);
		Spawn("bullet0", tank.transform.position.x, tank.transform.position.y);
		Play.Frames(0.1f);
		Object.Destroy(tank);
		return tank.GetComponent<TankControl>().health.localScale.x;
	}

	[Fact]
	public void HitsTakeLessOnLaterMapsAndFreezeBulletsStopATankForAWhile ()
	{
		// A tank1 starts at 130: it loses 20 on map 0 but only 15 on map 20. A tank0 starts at 100
		// and loses 20 on map 20.
		Assert.Equal(110f / 130, HealthAfterHit(0, 1), 3);
		Assert.Equal(115f / 130, HealthAfterHit(20, 1), 3);
		Assert.Equal(80f / 100, HealthAfterHit(20, 0), 3);

		GamePlay._iMap = 0;
		GameObject tank = Spawn("tank0", 2000, 2000);
		Play.Frames(0.5f);
		Spawn("bullet1", tank.transform.position.x, tank.transform.position.y);
		Play.Frames(0.1f);
		Vector3 at = tank.transform.position;
		Play.Frames(0.8f);
		// While frozen the tank neither moves nor loses health. After another 0.3 seconds it moves
		// again.
		Assert.Equal(at, tank.transform.position);
		Assert.Equal(1, Count("freeze_01(Clone)"));
		Assert.Equal(1f, tank.GetComponent<TankControl>().health.localScale.x);
		Play.Frames(0.3f);
		Assert.NotEqual(at, tank.transform.position);
	}

	[Fact]
	public void ADestroyedBigTankPaysByTheMapAndLeavesASmallerOneWhereItWas ()
	{
		GamePlay._iMap = 15;
		GameObject tank = Spawn("tank7", 2000, 2000);
		GamePlay.tanks.Add(tank);
		// Three seconds of frames let the tank drive away from its spawn point before its position
		// is taken.
		Play.Frames(3f);
		Vector3 at = tank.transform.position;
		Spawn("bullet17", at.x, at.y);
		Spawn("bullet17", at.x, at.y);
		Play.Frames(0.1f);
		Assert.Equal(1, Count("bang_01(Clone)"));
		Assert.Equal(250 + 60, GamePlay._iTotalMoney);
		Play.Frames(1f);
		// Unity's equality operator reports a destroyed object as null.
		Assert.True(tank == null);
		Assert.Equal(1, Count("hole_bang(Clone)"));
		GameObject small = Assert.Single(GamePlay.tanks);
		Assert.Equal("tank13(Clone)", small.name);
		Play.Frames(0.1f);
		Assert.True(Vector3.Distance(at, small.transform.position) < 20f);
	}

	[Fact]
	public void ShellsFlyTheirWayAndVanishPastTheirRangeWhileRocketsWaitToBeSteered ()
	{
		((GameObject)Resources.Load("bullet0")).transform.localRotation = Quaternion.Euler(0, 0, -90);
		GameObject shell = Spawn("bullet0", 0, 0);
		GameObject rocket = Spawn("bullet2", 0, 0);
		Play.Frames(0.15f);
		Assert.True(shell.transform.position.y > 100f);
		Assert.Equal(0f, shell.transform.position.x, 3);
		Play.Frames(0.1f);
		// By 0.25 seconds the shell has passed its range and is gone, while the unsteered rocket
		// has not moved along x.
		Assert.True(shell == null);
		Assert.Equal(0f, rocket.transform.position.x);
	}

	static Vector3 Aim (ControlArt art)
	{
		// This is the way the chassis points: its local left turned into world space.
		return art.chassis.rotation * Vector3.left;
	}

	[Fact]
	public void ArtilleryTakesTheFirstTankInRangeAndLetsItGoOutOfRange ()
	{
		ControlArt art = Spawn("Artillery3", 0, 0).GetComponent<ControlArt>();
		GameObject near = Play.Make("near", 0, 100);
		// near and other are both 100 away, and far at 300 is out of range. near wins because it
		// comes first in the list, which gives aim y = 1.
		GamePlay.tanks.AddRange(new[] { Play.Make("far", 300, 0), near, Play.Make("other", -100, 0) });
		Play.Frames(0.1f);
		Assert.Equal(1f, Aim(art).y, 3);
		Assert.True(Count("bullet3(Clone)") > 0);
		near.transform.position = new Vector3(0, 400, 0);
		Play.Frames(0.1f);
		// Once near is moved to 400, the gun turns to other at (-100, 0), which gives aim x = -1.
		Assert.Equal(-1f, Aim(art).x, 3);
	}

	[Fact]
	public void UpgradesNeedTheirPriceAndAType3HasASpecialUpgrade ()
	{
		Load("gameplay");
		GameObject[] buttons = PanelButtons();
		GameObject art = Spawn("Artillery3", 150, 250);
		Play.Frames(0.2f);
		// Placing the Artillery3 leaves 50 in the bank, which is too little for the special
		// upgrade on buttons[2].
		Assert.Equal(50, GamePlay._iTotalMoney);
		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Tap(buttons[2].transform);
		Play.Frames(0.6f);
		Assert.True(art != null);
		Assert.Equal(0, Count("ani_upgrade(Clone)"));

		GamePlay._iTotalMoney = 400;
		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Tap(buttons[2].transform);
		Play.Frames(0.6f);
		Assert.True(art == null);
		Assert.Equal(150f, Find("Artillery7(Clone)").transform.position.x);
		// With 400, the upgrade turns it into an Artillery7 at the same x and leaves 50, so it
		// cost 350.
		Assert.Equal(50, GamePlay._iTotalMoney);
		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Tap(buttons[1].transform);
		Play.Frames(0.1f);
		Assert.Equal(50 + 175, GamePlay._iTotalMoney);
	}

	/// <summary>
	/// Sets the fields the upgrade panel reads, as if it had just been opened for this type, then
	/// lets a frame pass.
	/// </summary>
	static void Open (int type)
	{
		Upgrade.typeArti = type;
		Upgrade.action = 0;
		Upgrade.startTime = Time.time;
		Play.Frames(0.1f);
	}

	[Fact]
	public void TheUpgradePanelOffersWhatEachTypeCanBecome ()
	{
		Load("gameplay");
		GameObject[] buttons = PanelButtons();
		Play.Frames(0.1f);
		Open(0);
		Assert.True(buttons[0].renderer.enabled && buttons[1].renderer.enabled);
		Assert.False(buttons[2].renderer.enabled);
		Open(3);
		Assert.True(buttons[0].renderer.enabled && buttons[1].renderer.enabled && buttons[2].renderer.enabled);
		Assert.Equal(0.5f, Alpha(buttons[0]));
		Assert.Equal(0.5f, Alpha(buttons[2]));
		GamePlay._iTotalMoney = 340;
		Open(3);
		// Alpha 0.5 marks an option that cannot be afforded. At 340 the first option is affordable
		// but buttons[2] still is not.
		Assert.Equal(1f, Alpha(buttons[0]));
		Assert.Equal(0.5f, Alpha(buttons[2]));
		Open(11);
		Assert.False(buttons[0].renderer.enabled);
		Assert.True(buttons[1].renderer.enabled);
	}

	[Fact]
	public void TooManyTanksThroughLoseAndAWinKeepsTheBestSavedProgress ()
	{
		Load("gameplay");
		Play.Frames(0.2f);
		// Three tanks reaching the base cause the defeat.
		GamePlay._iCountTankBase = 3;
		Play.Frames(0.1f);
		Assert.True(GamePlay._bPause);
		Assert.Equal(1, Count("defeat(Clone)"));
		Assert.Equal(0, Count("victory(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("level"));

		// The stored best progress is kept: a 2-star win does not lower level 5 or star0 = 3.
		PlayerPrefs.SetInt("level", 5);
		PlayerPrefs.SetInt("star0", 3);
		GamePlay.ResetLevel();
		GamePlay._iCountTankBase = 1;
		PlayMission();
		Assert.Equal(1, Count("victory(Clone)"));
		Play.Frames(2.1f);
		Assert.Equal(2, Count("star(Clone)"));
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal(3, PlayerPrefs.GetInt("star0"));
	}

	[Fact]
	public void EndScreensReplayOrGoBackToTheLevelSelect ()
	{
		Load("gameplay");
		Play.Frames(2f);
		GamePlay._iCountTankBase = 3;
		Play.Frames(0.1f);
		// On the defeat screen, (0, -150) replays the map and (-120, -150) returns to the level
		// scene.
		Play.Tap(0, -150);
		Play.Frames(1.1f);
		Assert.False(GamePlay._bPause);
		Assert.Equal(0, GamePlay._iCountTankBase);
		Assert.Empty(GamePlay.tanks);
		Assert.Equal(0, Count("defeat(Clone)"));

		GamePlay._iCountTankBase = 3;
		Play.Frames(0.1f);
		Play.Tap(-120, -150);
		Play.Frames(1.1f);
		Assert.Equal("level", Application.loadedLevelName);
		Assert.False(GamePlay._bPause);

		// On Android, Escape on the end screen also goes back.
		Application.platform = RuntimePlatform.Android;
		Load("gameplay");
		GamePlay._iCountTankBase = 3;
		Play.Frames(0.1f);
		Escape();
		Play.Frames(1.1f);
		Assert.Equal("level", Application.loadedLevelName);
	}

	[Fact]
	public void NoThanksOrEscapeClosesTheRatePopupUnrated ()
	{
		PlayerPrefs.SetInt("rate", 0);
		Load("menu");
		// The popup is up after the second of these loads.
		Load("menu");
		Play.Frames(0.1f);
		Tap(Find<ButtonNoThanks>());
		Play.Frames(0.4f);
		Assert.False(GamePlay.isShowRate);
		Assert.True(Find("popup_rate(Clone)") == null);
		// No thanks leaves rate at 0 and opens no URL, so the next menu load below shows the popup
		// again.
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));
		Assert.Null(Engine.openedURL);

		Load("menu");
		Play.Frames(0.1f);
		Assert.True(GamePlay.isShowRate);
		Escape();
		Play.Frames(0.4f);
		Assert.False(GamePlay.isShowRate);
		Assert.True(Find("popup_rate(Clone)") == null);
	}
}
