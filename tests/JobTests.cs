using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// one test for each job of the game
public class JobTests : GameTest
{
	[Fact]
	public void MenuStartAppliesTheSavedSwitchesOpensTheDoorsPlaysMusicAndBlinksPlay ()
	{
		PlayerPrefs.SetInt("music", 0);
		Load("menu");
		Play.Frames(0.3f);
		Assert.Equal(0, DoorControl._iStatus);
		Assert.Equal(0, GamePlay._iMusic);
		Assert.Equal(1, GamePlay._iSound);
		Play.Frames(0.7f);
		Assert.Equal(1, DoorControl._iStatus);
		Assert.True(Find("door_top").transform.position.y > 250);
		Assert.True(Find("menu").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0f, Find("menu").GetComponent<AudioSource>().volume);
		GameObject image = Find("play_image");
		Play.Frames(3.8f);
		Assert.Equal(1f, Alpha(image));
		float least = 1f;
		for (int frame = 0; frame < 30; frame++)
		{
			Engine.RunFrame(Play.FRAME);
			least = System.Math.Min(least, Alpha(image));
		}
		Assert.True(least < 1f);
	}

	[Fact]
	public void PlayClosesTheDoorsAndLoadsTheLevelSelect ()
	{
		Load("menu");
		Play.Frames(0.6f);
		Play.Tap(0, -100);
		Play.Frames(0.5f);
		Assert.Equal(2, DoorControl._iStatus);
		Play.Frames(0.5f);
		Assert.Equal("level", Application.loadedLevelName);
	}

	static bool Icon (int mission, string icon)
	{
		return Find("mission" + mission).transform.FindChild(icon + "(Clone)").renderer.enabled;
	}

	[Fact]
	public void LevelSelectShowsTheSavedProgressAndBrowses ()
	{
		PlayerPrefs.SetInt("level", 2);
		PlayerPrefs.SetInt("star1", 2);
		Load("level");
		Play.Make("prev", -250, -300, 40).AddComponent<ButtonPrevLevel>();
		Play.Make("next", 250, -300, 40).AddComponent<ButtonNextLevel>();
		Level level = Find("level").GetComponent<Level>();
		Text label = level.labelLevel.GetComponent<Text>();
		Play.Frames(1.2f);
		Assert.True(Icon(1, "unlock") && !Icon(1, "target") && !Icon(1, "lock"));
		Assert.True(Icon(2, "target") && !Icon(2, "unlock") && !Icon(2, "lock"));
		Assert.True(Icon(3, "lock") && !Icon(3, "unlock") && !Icon(3, "target"));
		Assert.Equal("Mission #3", label.text);
		Assert.False(level.star[0].renderer.enabled);

		Play.Tap(-250, -300);
		Play.Frames(0.1f);
		Assert.Equal("Mission #2", label.text);
		Assert.True(level.star[1].renderer.enabled);
		Assert.False(level.star[2].renderer.enabled);
		Play.Tap(250, -300);
		Play.Frames(0.1f);
		Assert.Equal("Mission #3", label.text);

		// dragged one to the left: mission 4 is centred, and locked
		Play.Drag(0, -400, -291, -400);
		Play.Frames(0.1f);
		Assert.Equal("Mission #4", label.text);
		Assert.Equal(0f, Find("mission3").transform.position.x);
		Assert.False(Find("mission3").GetComponent<Collider2D>().enabled);
		Assert.False(Find("mission2").GetComponent<Collider2D>().enabled);
		Play.Tap(0, 0);
		Play.Frames(1.5f);
		Assert.Equal("level", Application.loadedLevelName);
	}

	[Fact]
	public void TappingTheCentredMissionResetsAndLoadsIt ()
	{
		PlayerPrefs.SetInt("level", 1);
		Load("level");
		Play.Frames(1f);
		GamePlay._iTotalMoney = 0;
		GamePlay._iCountTankBase = 2;
		Play.Tap(0, 0);
		Assert.Equal(1, GamePlay._iMap);
		Assert.Equal(250, GamePlay._iTotalMoney);
		Assert.Equal(0, GamePlay._iCountTankBase);
		Play.Frames(0.5f);
		Assert.Equal(2, DoorControl._iStatus);
		Play.Frames(0.5f);
		Assert.Equal("gameplay", Application.loadedLevelName);
		Assert.Equal(new Vector3(-288, 108, 0).ToString(), Find("base").transform.position.ToString());
	}

	[Fact]
	public void BackButtonOrEscapeLeavesTheLevelSelectForTheMenu ()
	{
		Load("level");
		Play.Make("back", -250, 450, 40).AddComponent<ButtonBackLevel>();
		Play.Frames(0.6f);
		Play.Tap(-250, 450);
		Play.Frames(1f);
		Assert.Equal("menu", Application.loadedLevelName);

		Load("level");
		Play.Make("back", -250, 450, 40).AddComponent<ButtonBackLevel>();
		Play.Frames(0.6f);
		Escape();
		Play.Frames(1f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void AMissionOpensTheDoorsAndSendsTanksAlongItsPath ()
	{
		Load("gameplay");
		Play.Frames(0.6f);
		Assert.Equal(1, DoorControl._iStatus);
		Play.Frames(0.6f);
		GameObject tank = Assert.Single(GamePlay.tanks);
		Assert.Equal("tank0(Clone)", tank.name);
		Vector3 at = tank.transform.position;
		Assert.True(at.x > 250 && at.y == 312);
		Play.Frames(1f);
		Assert.Equal(at.x - 60, tank.transform.position.x, 0);
		Assert.Equal(1f, tank.GetComponent<TankControl>().health.localScale.x);
		Play.Frames(5f);
		Assert.Equal(2, GamePlay.tanks.Count);
	}

	[Fact]
	public void ShopButtonsBuyAndPlaceArtillery ()
	{
		Load("gameplay");
		Play.Frames(0.5f);
		GameObject shop = Find("shop0");
		GamePlay._iTotalMoney = 50;
		Play.Frames(0.1f);
		Assert.Equal(0.5f, Alpha(shop));
		GamePlay._iTotalMoney = 250;
		Play.Frames(0.1f);
		Assert.Equal(1f, Alpha(shop));

		Play.Mouse(200, -470, true);
		for (int step = 1; step <= 10; step++)
			Play.Mouse(200 - 5 * step, -470 + 42 * step, true);
		Play.Mouse(150, -50, true);
		Play.Mouse(150, -50, true);
		GameObject art = Find("Artillery0(Clone)");
		Assert.Equal(100f, art.transform.position.y, 0);
		Transform cycle = Find("cycle").transform;
		Assert.True(cycle.renderer.enabled);
		Assert.Equal(art.transform.position.x, cycle.position.x);
		Assert.Equal(1f, cycle.localScale.x);
		Play.Mouse(150, -50, false);
		Play.Frames(0.1f);
		Assert.Equal(150, GamePlay._iTotalMoney);
		Assert.Equal(1, Count("pother(Clone)"));
		Assert.NotEqual(new Vector3(0, 0, -10).ToString(), Camera.main.transform.position.ToString());
		Assert.False(cycle.renderer.enabled);
		Play.Frames(0.7f);
		Assert.Equal(new Vector3(0, 0, -10).ToString(), Camera.main.transform.position.ToString());

		// released on top of it, the next one is dropped and not paid for
		Place(150, 100);
		Assert.Equal(1, Count("Artillery0(Clone)"));
		Assert.Equal(150, GamePlay._iTotalMoney);
	}

	[Fact]
	public void ArtilleryTurnsToATankInRangeFiresAndDestroysIt ()
	{
		Load("gameplay");
		Play.Frames(0.5f);
		ControlArt art = Place(150, 250).GetComponent<ControlArt>();
		Play.Frames(1f);
		GameObject tank = GamePlay.tanks[0];
		Vector3 aim = art.chassis.rotation * Vector3.left;
		Vector3 toTank = tank.transform.position - art.transform.position;
		Assert.True((aim.x * toTank.x + aim.y * toTank.y) / toTank.magnitude > 0.99f);
		Assert.True(Count("bullet0(Clone)") > 0);
		Play.Frames(5f);
		Assert.True(tank == null);
		Assert.DoesNotContain(tank, GamePlay.tanks);
		Assert.Equal(1, Count("bang_00(Clone)"));
		Assert.Equal(1, Count("hole_bang(Clone)"));
		Assert.Equal(160, GamePlay._iTotalMoney);
	}

	[Fact]
	public void TappedArtilleryIsUpgradedAndSold ()
	{
		Play.Artillery(3);
		Load("gameplay");
		GameObject[] buttons = Panel();
		Play.Frames(0.5f);
		GameObject art = Place(150, 250);
		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Assert.True(Upgrade.isCall);
		Assert.True(Find("upgrade").renderer.enabled);
		Assert.Equal(0.5f, Alpha(buttons[0]));
		GamePlay._iTotalMoney = 500;
		Play.Frames(0.1f);
		Assert.Equal(1f, Alpha(buttons[0]));

		Play.Tap(-270, -200);
		Play.Frames(0.6f);
		Assert.False(Upgrade.isCall);
		Assert.True(art == null);
		GameObject upgraded = Find("Artillery3(Clone)");
		Assert.Equal(150f, upgraded.transform.position.x);
		Assert.Equal(300, GamePlay._iTotalMoney);

		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Play.Tap(-200, -200);
		Play.Frames(0.1f);
		Assert.True(upgraded == null);
		Assert.Equal(400, GamePlay._iTotalMoney);
		Play.Frames(0.4f);
		Assert.False(Upgrade.isCall);
	}

	[Fact]
	public void TanksReachingTheBaseAreCountedAndTanksRunOverArtillery ()
	{
		Play.Artillery(3);
		Load("gameplay");
		GameObject art = Spawn("Artillery3", 250, 312);
		Play.Frames(1.5f);
		Assert.True(art == null);
		Assert.Equal(1, Count("bang_01(Clone)"));
		GameObject tank = GamePlay.tanks[0];
		for (float time = 0f; time < 40f && tank != null; time += Play.FRAME)
			Engine.RunFrame(Play.FRAME);
		Assert.True(tank == null);
		Assert.Equal(1, GamePlay._iCountTankBase);
		Assert.DoesNotContain(tank, GamePlay.tanks);
	}

	[Fact]
	public void AWonMissionShowsItsStarsSavesProgressAndGoesOn ()
	{
		PlayMission();
		Assert.True(Find("victory(Clone)") != null);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(3, PlayerPrefs.GetInt("star0"));
		Play.Frames(2.1f);
		Assert.Equal(3, Count("star(Clone)"));
		Play.Tap(120, -150);
		Play.Frames(1.1f);
		Assert.Equal(1, GamePlay._iMap);
		Assert.False(GamePlay._bPause);
		Assert.Empty(GamePlay.tanks);
		Assert.Equal("gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsEverythingUntilResumedAndItsMenuLeaves ()
	{
		GameObject pause = Play.Prefab(Play.Make("pause", 0, 0));
		pause.tag = "pause";
		Play.Make("resume", 0, 100, 40, pause.transform).AddComponent<ButtonResume>();
		Play.Make("menu_button", 0, -100, 40, pause.transform).AddComponent<ButtonMenu>();
		Load("gameplay");
		ButtonPause pauseButton = Play.Make("pause_button", 250, 450, 30).AddComponent<ButtonPause>();
		GameObject wall = Play.Make("wall", -250, 0, 30);
		wall.AddComponent<ColliderContr>();
		Play.Frames(2f);
		GameObject tank = GamePlay.tanks[0];

		pauseButton.MenuCallPause();
		Vector3 at = tank.transform.position;
		Play.Frames(1f);
		Assert.Equal(at, tank.transform.position);
		Assert.True(Find("pause(Clone)") != null);
		Assert.False(wall.GetComponent<Collider2D>().enabled);
		Escape();
		Play.Frames(0.7f);
		Assert.False(GamePlay._bPause);
		Assert.True(Find("pause(Clone)") == null);
		Assert.True(wall.GetComponent<Collider2D>().enabled);
		Assert.NotEqual(at, tank.transform.position);

		Escape();
		Assert.True(GamePlay._bPause);
		Play.Tap(0, 100);
		Play.Frames(0.7f);
		Assert.False(GamePlay._bPause);
		pauseButton.MenuCallPause();
		Play.Tap(0, -100);
		Play.Frames(1f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(GamePlay._bPause);
	}

	[Fact]
	public void SoundAndMusicSwitchesAreSavedAndFollowed ()
	{
		Load("menu");
		Sprite on = new Sprite(), off = new Sprite();
		ButtonSound sound = Play.Make("sound", -200, 400, 40).AddComponent<ButtonSound>();
		ButtonMusic music = Play.Make("music", 200, 400, 40).AddComponent<ButtonMusic>();
		sound.onSprite = music.onSprite = on;
		sound.offSprite = music.offSprite = off;
		Play.Frames(0.6f);
		Assert.Same(on, music.GetComponent<SpriteRenderer>().sprite);

		Play.Tap(200, 400);
		Assert.Equal(0, GamePlay._iMusic);
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Assert.Same(off, music.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(0f, Find("menu").GetComponent<AudioSource>().volume);
		Assert.True(music.audio.isPlaying);

		Play.Tap(-200, 400);
		Assert.Equal(0, GamePlay._iSound);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Assert.Same(off, sound.GetComponent<SpriteRenderer>().sprite);
		Play.Tap(0, -100);
		Assert.False(Find("play").GetComponent<AudioSource>().isPlaying);

		Play.Frames(1.5f);
		Assert.Equal(0f, Find("level").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void RatePopupShowsBackInTheMenuUntilTheGameIsRated ()
	{
		RatePopup();
		PlayerPrefs.SetInt("rate", 0);
		Load("menu");
		Load("menu");
		Play.Frames(0.6f);
		Assert.True(GamePlay.isShowRate);
		Play.Tap(0, -100);
		Play.Frames(1.1f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(ButtonPlay._bPlay);

		Play.Tap(-100, 100);
		Play.Frames(0.4f);
		Assert.Equal("market://details?id=com.example.gametwo", Engine.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Assert.False(GamePlay.isShowRate);
		Assert.True(Find("popup_rate(Clone)") == null);
		Load("menu");
		Play.Frames(0.1f);
		Assert.True(Find("popup_rate(Clone)") == null);

		PlayerPrefs.SetInt("rate", 0);
		ButtonRate rate = Play.Make("rate", 0, 300, 40).AddComponent<ButtonRate>();
		rate.left = Play.Make("left", -77, 300).transform;
		rate.right = Play.Make("right", 83, 300).transform;
		Play.Frames(0.1f);
		Play.Tap(0, 300);
		Play.Frames(0.4f);
		Assert.Equal("market://details?id=com.example.gameone", Engine.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
	}

	[Fact]
	public void MoreGamesAndFacebookOpenTheirPagesUnlessAPopupShows ()
	{
		Load("menu");
		Play.Make("more", -200, -400, 40).AddComponent<ButtonMore>();
		Play.Make("fb", 200, -400, 40).AddComponent<ButtonFB>();
		Play.Frames(0.6f);
		GamePlay.isShowRate = true;
		Play.Tap(-200, -400);
		Play.Tap(200, -400);
		Play.Frames(0.6f);
		Assert.Null(Engine.openedURL);

		GamePlay.isShowRate = false;
		Play.Tap(200, -400);
		Assert.Equal("fb://page/000000000000000", Engine.openedURL);
		Play.Tap(-200, -400);
		Play.Frames(0.6f);
		Assert.Equal("market://search?q=pub:ExampleStudio", Engine.openedURL);
	}

	[Fact]
	public void UpdateButtonMovesItsArrowsAndBlinksWhenTapped ()
	{
		Load("menu");
		ButtonUpdate update = Play.Make("update", 0, 300, 40).AddComponent<ButtonUpdate>();
		update.left = Play.Make("left", -77, 300).transform;
		update.right = Play.Make("right", 83, 300).transform;
		Play.Frames(0.3f);
		Assert.True(update.right.position.x > 83 && update.left.position.x < -77);
		Assert.True(Alpha(update.right.gameObject) < 1f);
		Play.Frames(0.5f);
		Assert.Equal(83f, update.right.position.x);
		Assert.Equal(1f, Alpha(update.gameObject));
		Play.Tap(0, 300);
		Assert.True(Alpha(update.gameObject) < 1f);
	}

	[Fact]
	public void TimedEffectsRemoveThemselves ()
	{
		GamePlay._iSound = 0;
		Play.Make("pother", 0, 0).AddComponent<AnimationPother>();
		Play.Make("ani_upgrade", 0, 0).AddComponent<AnimationUpgrade>();
		Play.Make("bang", 0, 0).AddComponent<ControlBang>()._fTimeBang = 1.5f;
		Play.Make("freeze", 0, 0).AddComponent<ControlFreeze>()._iType = 4;
		GameObject hole = Play.Make("hole", 0, 0);
		hole.AddComponent<HoleBang>();
		GameObject particles = Play.Make("particles", 0, 0);
		particles.AddComponent<ParticleEmitter>();
		particles.AddComponent<ParticleSortLayerScript>();
		Play.Frames(0.1f);
		Assert.False(Find("bang").GetComponent<AudioSource>().enabled);
		Assert.Equal("Backgrounds", particles.renderer.sortingLayerName);
		Assert.Equal(95, particles.renderer.sortingOrder);
		Play.Frames(0.5f);
		Assert.True(Find("pother") == null && Find("ani_upgrade") != null);
		Play.Frames(0.3f);
		Assert.True(Find("ani_upgrade") == null && Find("freeze") != null);
		Play.Frames(0.8f);
		Assert.True(Find("freeze") == null);
		Assert.True(Find("bang") == null);
		Play.Frames(2.8f);
		Assert.True(Alpha(hole) < 1f && Alpha(hole) > 0.5f);
		Play.Frames(2f);
		Assert.True(hole == null);
	}
}
