/*
 * Plays each job of the game the way a player would: the fixture's taps and drags turn into mouse
 * positions and frames, and time passes only as frames are stepped at 30 a second. Results are
 * read from the scripts' static fields, PlayerPrefs, objects found by name in the scene, renderer
 * alpha and the URL the engine records. Values saved before Load are what the scene reads when it
 * starts. A destroyed Object equals null, so references kept from earlier are checked for removal
 * with == null.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// one test for each job of the game
public class JobTests : GameTest
{
	/// <summary>
	/// Music is saved off before the menu loads, so the menu takes it from PlayerPrefs: the music
	/// source plays at volume 0 while sound stays 1. After about 0.3 s the doors are still shut
	/// (status 0). By 1 s they are open (status 1), with the top door above its start at y 250.
	/// </summary>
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
		// At 4.8 s in, the play image is opaque; the least alpha over the next 30 frames, one
		// second, shows that it fades at least once.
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
		Tap(Find<ButtonPlay>());
		Play.Frames(0.5f);
		Assert.Equal(2, DoorControl._iStatus);
		Play.Frames(0.5f);
		Assert.Equal("level", Application.loadedLevelName);
	}

	/// <summary>
	/// FindChild gives null when the icon clone is missing, so a missing icon fails the test with a
	/// NullReferenceException, not with a false.
	/// </summary>
	static bool Icon (int mission, string icon)
	{
		return Find("mission" + mission).transform.FindChild(icon + "(Clone)").renderer.enabled;
	}

	/// <summary>
	/// With level 2 saved, mission 1 shows unlock, mission 2 the target and mission 3 the lock. The
	/// label counts from one, so index 2 reads Mission #3. star1 = 2 lights two stars on Mission
	/// #2, and none is lit on Mission #3.
	/// </summary>
	[Fact]
	public void LevelSelectShowsTheSavedProgressAndBrowses ()
	{
		PlayerPrefs.SetInt("level", 2);
		PlayerPrefs.SetInt("star1", 2);
		Load("level");
		Level level = Find("level").GetComponent<Level>();
		Text label = level.labelLevel.GetComponent<Text>();
		Play.Frames(1.2f);
		Assert.True(Icon(1, "unlock") && !Icon(1, "target") && !Icon(1, "lock"));
		Assert.True(Icon(2, "target") && !Icon(2, "unlock") && !Icon(2, "lock"));
		Assert.True(Icon(3, "lock") && !Icon(3, "unlock") && !Icon(3, "target"));
		Assert.Equal("Mission #3", label.text);
		Assert.False(level.star[0].renderer.enabled);

		Tap(Find<ButtonPrevLevel>());
		Play.Frames(0.1f);
		Assert.Equal("Mission #2", label.text);
		Assert.True(level.star[1].renderer.enabled);
		Assert.False(level.star[2].renderer.enabled);
		Tap(Find<ButtonNextLevel>());
		Play.Frames(0.1f);
		Assert.Equal("Mission #3", label.text);

		// dragged one to the left: mission 4 is centred, and locked
		Play.Drag(0, -400, -291, -400);
		Play.Frames(0.1f);
		Assert.Equal("Mission #4", label.text);
		Assert.Equal(0f, Find("mission3").transform.position.x);
		// The centred, locked mission 3 and its neighbour mission 2 both have their colliders off,
		// and the tap at the centre leaves the level select loaded.
		Assert.False(Find("mission3").GetComponent<Collider2D>().enabled);
		Assert.False(Find("mission2").GetComponent<Collider2D>().enabled);
		Play.Tap(0, 0);
		Play.Frames(1.5f);
		Assert.Equal("level", Application.loadedLevelName);
	}

	/// <summary>
	/// Saved level 1 centres mission index 1. The tap's two frames already reset the run to map 1,
	/// 250 money and no tanks through, whatever was set before. The base then stands at map 1's
	/// end, (-288, 108).
	/// </summary>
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
		Play.Frames(0.6f);
		Tap(Find<ButtonBackLevel>());
		Play.Frames(1f);
		Assert.Equal("menu", Application.loadedLevelName);

		Load("level");
		Play.Frames(0.6f);
		Escape();
		Play.Frames(1f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	/// <summary>
	/// The first tank enters at y 312, right of x 250, and moves left 60 units in one second;
	/// precision 0 rounds both sides to whole units. A second tank is out within five more seconds.
	/// </summary>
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
		// Shop 0 fades to half alpha at 50 money and shows fully at 250; the buy below costs 100,
		// from 250 down to 150.
		Assert.Equal(0.5f, Alpha(shop));
		GamePlay._iTotalMoney = 250;
		Play.Frames(0.1f);
		Assert.Equal(1f, Alpha(shop));

		// A drag made by hand: ten steps of (-5, +42) carry the finger from (200, -470) to (150,
		// -50), and two more held frames there settle it. The cannon stands at y 100, 150 units
		// above the finger, with the range cycle under it at scale 1.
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
		// The release pays and places the cannon: one pother cloud appears, the range cycle hides,
		// and the camera is off (0, 0, -10) at once and back within 0.7 s.
		Play.Mouse(150, -50, false);
		Play.Frames(0.1f);
		Assert.Equal(150, GamePlay._iTotalMoney);
		Assert.Equal(1, Count("pother(Clone)"));
		Assert.NotEqual(new Vector3(0, 0, -10).ToString(), Camera.main.transform.position.ToString());
		Assert.False(cycle.renderer.enabled);
		Play.Frames(0.7f);
		Assert.Equal(new Vector3(0, 0, -10).ToString(), Camera.main.transform.position.ToString());

		// from the rocket shop onto the rock: dropped, and not paid for
		Transform shop2 = Find("shop2").transform, rock = Find<ColliderContr>().transform;
		Play.Drag(shop2.position.x, shop2.position.y, rock.position.x, rock.position.y - 150);
		Assert.Equal(1, Count("Artillery2(Clone)"));
		// The dropped rocket artillery still exists right after the drag's release frame, is gone
		// a tenth of a second later, and the money stays at 150.
		Play.Frames(0.1f);
		Assert.Equal(0, Count("Artillery2(Clone)"));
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
		// The chassis's left axis is taken as the barrel: its cosine with the direction to the
		// tank must exceed 0.99, which is within about 8 degrees.
		Vector3 aim = art.chassis.rotation * Vector3.left;
		Vector3 toTank = tank.transform.position - art.transform.position;
		Assert.True((aim.x * toTank.x + aim.y * toTank.y) / toTank.magnitude > 0.99f);
		Assert.True(Count("bullet0(Clone)") > 0);
		// Steps frames until the first bang_00 appears, for at most five seconds.
		for (float time = 0f; time < 5f && Count("bang_00(Clone)") == 0; time += Play.FRAME)
			Engine.RunFrame(Play.FRAME);
		Assert.Equal(1, Count("bang_00(Clone)"));
		Play.Frames(1.1f);
		Assert.True(tank == null);
		Assert.DoesNotContain(tank, GamePlay.tanks);
		Assert.Equal(1, Count("hole_bang(Clone)"));
		Assert.Equal(160, GamePlay._iTotalMoney);
	}

	[Fact]
	public void TappedArtilleryIsUpgradedAndSold ()
	{
		Load("gameplay");
		GameObject[] buttons = PanelButtons();
		Play.Frames(0.5f);
		GameObject art = Place(150, 250);
		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Assert.True(Upgrade.isCall);
		Assert.True(Find("upgrade").renderer.enabled);
		// With the money left after the cannon the upgrade button is half faded; at 500 it is
		// opaque.
		Assert.Equal(0.5f, Alpha(buttons[0]));
		GamePlay._iTotalMoney = 500;
		Play.Frames(0.1f);
		Assert.Equal(1f, Alpha(buttons[0]));

		// pressed twice: upgraded once
		Tap(buttons[0].transform);
		Tap(buttons[0].transform);
		Play.Frames(0.6f);
		// The upgrade replaces Artillery0 with Artillery3 at the same x and costs 200 (500 to
		// 300), and the panel is closed again by 0.6 s.
		Assert.False(Upgrade.isCall);
		Assert.True(art == null);
		GameObject upgraded = Assert.Single(Engine.scene, go => go.name == "Artillery3(Clone)");
		Assert.Equal(150f, upgraded.transform.position.x);
		Assert.Equal(300, GamePlay._iTotalMoney);

		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Tap(buttons[1].transform);
		Play.Frames(0.1f);
		// Selling removes the upgraded artillery within a tenth of a second and gives back 100
		// (300 to 400).
		Assert.True(upgraded == null);
		Assert.Equal(400, GamePlay._iTotalMoney);
		Play.Frames(0.4f);
		Assert.False(Upgrade.isCall);

		// another artillery tapped before the upgrade lands: the one the upgrade was for is replaced
		GameObject other = Place(-100, 100);
		art = Place(150, 250);
		Play.Tap(150, 250);
		Play.Frames(0.4f);
		Tap(buttons[0].transform);
		Play.Tap(-100, 100);
		Play.Frames(0.6f);
		Assert.True(art == null && other != null);
	}

	/// <summary>
	/// Artillery3 is spawned at (250, 312), on the line where tanks enter, so the first tank runs
	/// it over within 1.5 s and leaves one bang_01. That tank is then followed for up to 40 s until
	/// it is gone at the base and counted once.
	/// </summary>
	[Fact]
	public void TanksReachingTheBaseAreCountedAndTanksRunOverArtillery ()
	{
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

	/// <summary>
	/// One cannon wins mission 1: level 1 and star0 = 3 are saved by the time the victory screen is
	/// found, and three star clones show within 2.1 s. Next then starts map 1 unpaused with an
	/// empty tank list.
	/// </summary>
	[Fact]
	public void AWonMissionShowsItsStarsSavesProgressAndGoesOn ()
	{
		PlayMission();
		Assert.True(Find("victory(Clone)") != null);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(3, PlayerPrefs.GetInt("star0"));
		Play.Frames(2.1f);
		Assert.Equal(3, Count("star(Clone)"));
		Tap(Find<ButtonNextWin>());
		Play.Frames(1.1f);
		Assert.Equal(1, GamePlay._iMap);
		Assert.False(GamePlay._bPause);
		Assert.Empty(GamePlay.tanks);
		Assert.Equal("gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsEverythingUntilResumedAndItsMenuLeaves ()
	{
		Load("gameplay");
		ButtonPause pauseButton = Find<ButtonPause>();
		Collider2D rock = Find<ColliderContr>().collider2D;
		Play.Frames(2f);
		GameObject tank = GamePlay.tanks[0];

		// MenuCallPause is called directly, as the host's click on the UI button would call it.
		// For a second the tank stays put, the pause menu is out and the rock's collider is off;
		// Escape undoes all three within 0.7 s and the tank moves again.
		pauseButton.MenuCallPause();
		Vector3 at = tank.transform.position;
		Play.Frames(1f);
		Assert.Equal(at, tank.transform.position);
		Assert.True(Find("pause(Clone)") != null);
		Assert.False(rock.enabled);
		Escape();
		Play.Frames(0.7f);
		Assert.False(GamePlay._bPause);
		Assert.True(Find("pause(Clone)") == null);
		Assert.True(rock.enabled);
		Assert.NotEqual(at, tank.transform.position);

		// A second Escape pauses within its own frame. Leaving through the menu button while
		// paused reaches the menu with the pause cleared.
		Escape();
		Assert.True(GamePlay._bPause);
		Tap(Find<ButtonResume>());
		Play.Frames(0.7f);
		Assert.False(GamePlay._bPause);
		pauseButton.MenuCallPause();
		Tap(Find<ButtonMenu>());
		Play.Frames(1f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(GamePlay._bPause);
	}

	[Fact]
	public void SoundAndMusicSwitchesAreSavedAndFollowed ()
	{
		Load("menu");
		ButtonSound sound = Find<ButtonSound>();
		ButtonMusic music = Find<ButtonMusic>();
		Play.Frames(0.6f);
		Assert.Same(music.onSprite, music.GetComponent<SpriteRenderer>().sprite);

		// Tapping music saves 0, shows the off sprite and drops the menu's music to volume 0,
		// while sound is still on and the button's own click still plays.
		Tap(music);
		Assert.Equal(0, GamePlay._iMusic);
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Assert.Same(music.offSprite, music.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(0f, Find("menu").GetComponent<AudioSource>().volume);
		Assert.True(music.audio.isPlaying);

		Tap(sound);
		Assert.Equal(0, GamePlay._iSound);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Assert.Same(sound.offSprite, sound.GetComponent<SpriteRenderer>().sprite);
		Tap(Find<ButtonPlay>());
		Assert.False(Find("play").GetComponent<AudioSource>().isPlaying);

		// The level select follows the saved music switch too: its music is at volume 0.
		Play.Frames(1.5f);
		Assert.Equal(0f, Find("level").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void RatePopupShowsBackInTheMenuUntilTheGameIsRated ()
	{
		// With rate 0 saved, the menu is loaded twice and the popup shows on the second load.
		// While it shows, Play leaves the menu loaded and _bPlay false.
		PlayerPrefs.SetInt("rate", 0);
		Load("menu");
		Load("menu");
		Play.Frames(0.6f);
		Assert.True(GamePlay.isShowRate);
		Tap(Find<ButtonPlay>());
		Play.Frames(1.1f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(ButtonPlay._bPlay);

		// The popup's rate button opens a store page, saves rate 1 and closes the popup; a later
		// menu load shows none.
		Tap(Find<ButtonRatePopup>());
		Play.Frames(0.4f);
		Assert.Equal("market://details?id=com.example.gametwo", Engine.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Assert.False(GamePlay.isShowRate);
		Assert.True(Find("popup_rate(Clone)") == null);
		Load("menu");
		Play.Frames(0.1f);
		Assert.True(Find("popup_rate(Clone)") == null);

		// Rate is saved as 0 again first, so the menu's own rate button is seen to save 1 after
		// opening its page.
		PlayerPrefs.SetInt("rate", 0);
		Tap(Find<ButtonRate>());
		Play.Frames(0.4f);
		Assert.Equal("market://details?id=com.example.gameone", Engine.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
	}

	[Fact]
	public void MoreGamesAndFacebookOpenTheirPagesUnlessAPopupShows ()
	{
		Load("menu");
		ButtonMore more = Find<ButtonMore>();
		ButtonFB facebook = Find<ButtonFB>();
		Play.Frames(0.6f);
		// While the rate popup counts as shown, neither More nor Facebook opens anything.
		GamePlay.isShowRate = true;
		Tap(more);
		Tap(facebook);
		Play.Frames(0.6f);
		Assert.Null(Engine.openedURL);

		GamePlay.isShowRate = false;
		// Facebook's page is already open after the tap's two frames; More's is read after a
		// further 0.6 s.
		Tap(facebook);
		Assert.Equal("fb://page/000000000000000", Engine.openedURL);
		Tap(more);
		Play.Frames(0.6f);
		Assert.Equal("market://search?q=pub:ExampleStudio", Engine.openedURL);
	}

	[Fact]
	public void UpdateButtonMovesItsArrowsAndBlinksWhenTapped ()
	{
		Load("menu");
		ButtonUpdate update = Find<ButtonUpdate>();
		Play.Frames(0.3f);
		// About 0.3 s in, the update arrows are still outside their rest x of 83 and -77 and
		// faded. By 0.8 s the right one is at 83 and the button is opaque; a tap dims it within
		// its two frames.
		Assert.True(update.right.position.x > 83 && update.left.position.x < -77);
		Assert.True(Alpha(update.right.gameObject) < 1f);
		Play.Frames(0.5f);
		Assert.Equal(83f, update.right.position.x);
		Assert.Equal(1f, Alpha(update.gameObject));
		Tap(update);
		Assert.True(Alpha(update.gameObject) < 1f);
	}

	[Fact]
	public void TimedEffectsRemoveThemselves ()
	{
		// Sound is off, so the blast's AudioSource is disabled after its first frames. Artillery7
		// throws flame, and its fire sits on the Backgrounds layer at order 95.
		GamePlay._iSound = 0;
		foreach (string effect in new[] { "pother", "ani_upgrade", "bang_00", "freeze_04", "hole_bang" })
			Spawn(effect, 0, 0);
		GameObject fire = Spawn("Artillery7", 0, 0).GetComponent<ControlArt>().fire;
		GameObject hole = Find("hole_bang(Clone)");
		Play.Frames(0.1f);
		Assert.False(Find("bang_00(Clone)").GetComponent<AudioSource>().enabled);
		Assert.Equal("Backgrounds", fire.renderer.sortingLayerName);
		Assert.Equal(95, fire.renderer.sortingOrder);
		// Each effect goes at its own time: pother before 0.6 s, ani_upgrade between 0.6 and 0.9
		// s, bang_00 between 0.9 and 1.2 s and freeze_04 between 1.2 and 1.7 s. The hole is partly
		// faded at 4.5 s and gone by 6.5 s.
		Play.Frames(0.5f);
		Assert.True(Find("pother(Clone)") == null && Find("ani_upgrade(Clone)") != null);
		Play.Frames(0.3f);
		Assert.True(Find("ani_upgrade(Clone)") == null && Find("bang_00(Clone)") != null);
		Play.Frames(0.3f);
		Assert.True(Find("bang_00(Clone)") == null && Find("freeze_04(Clone)") != null);
		Play.Frames(0.5f);
		Assert.True(Find("freeze_04(Clone)") == null);
		Play.Frames(2.8f);
		Assert.True(Alpha(hole) < 1f && Alpha(hole) > 0.5f);
		Play.Frames(2f);
		Assert.True(hole == null);
	}
}
