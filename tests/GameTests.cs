/*
 * Xunit tests that rebuild a scene through Program's builders and drive it with store calls,
 * Engine.Play frames, taps and finger events. They then check the log in Engine.said, object
 * states and colours. Loading a level destroys earlier objects and clears the log, but Time.time
 * is never reset, so every timing is relative to the test's own Play calls.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;
using static Program;

public class GameTests {
	/// <summary>
	/// Used as a position, as a shake vector and as a finger's screen point.
	/// </summary>
	static readonly Vector3 point = new(1, 2, 0);

	[Fact]
	public void TileShowsTheStoreState() {
		Shop();
		// The ninja costs 0 gp, so the purchase works on an empty balance and the tile moves to
		// "choose".
		StoreInventory.BuyItem("ninja");
		Assert.Equal("choose Ninja Hero/ninja/main", State(freeTile));
		SoomlaStart.EquipCharacter("ninja");
		Assert.Equal("play Hero/ninja/main", State(freeTile));
	}

	[Fact]
	public void ClicksBuyEquipThenOpenPrePlay() {
		Shop();
		dearTile.ItemClick();
		// Engine.said[^1] is the last logged line: clicking an unaffordable hero is expected to
		// play the error sound.
		Assert.Equal("audio: gui error", Engine.said[^1]);
		// 150 gp is exactly the samurai's price, so after this the three clicks buy, equip and
		// then open pre-play.
		StoreInventory.GiveItem("gp", 150);
		dearTile.ItemClick();
		dearTile.ItemClick();
		dearTile.ItemClick();
		Assert.Equal("Hero/samurai/main", hero.sprite.name);
		Assert.True(gui.prePlayPanel.activeSelf && CameraController.instance.transform.position.z == -10);
	}

	[Fact]
	public void OnlyAPaidNoAdsSwitchesTheButton() {
		Shop();
		// No-ads is a market item, and the stub's billing prints unpaid without changing the
		// balance. Only GiveItem raises it, so the banner must be hidden exactly once.
		StoreInventory.BuyItem("no_ads");
		StoreInventory.BuyItem("ninja");
		StoreInventory.GiveItem("no_ads", 1);
		Assert.True(noAds.adsBoughtGO.activeSelf);
		Assert.Single(Engine.said, "ads: banner hidden");
	}

	[Fact]
	public void OpponentRunsInAndItsShadowFollows() {
		Game();
		Engine.Play(3.1f);
		Assert.Equal(0, opponents[0].transform.localPosition.x);
		opponents[0].transform.localPosition = point;
		// One frame lets Update move the shadow after the opponent was placed by hand.
		Engine.Play(0);
		Assert.Equal(-0.2f, opponents[0].shadowWall.transform.localPosition.x);
	}

	[Fact]
	public void LaserKillsTheHeroAndEndsTheRound() {
		Game();
		Engine.Play(1.1f);
		opponents[0].Shoot();
		opponents[0].gameObject.SendMessage("Laser");
		// Slicing from index 2 skips the level line and the line after it.
		Assert.Equal(new[] { "hero animator: t_death", "opponent 1 animator: t_idle" }, Engine.said[2..]);
		Assert.True(opponents[0].muzzleFlashEffect.activeSelf && heroGO.transform.localScale.x == -1);
		Engine.Play(2);
		Assert.Equal(0, opponents[0].laserEffect.transform.position.x);
		// Two more seconds would let the one-second spawner bring out the second opponent, so
		// finding it inactive shows the round has ended.
		Assert.False(opponents[0].laserEffect.activeSelf || opponents[1].gameObject.activeSelf);
		Assert.Equal("audio: blaster", Engine.said[^1]);
	}

	[Fact]
	public void DestroyedOpponentComesBack() {
		Game();
		Engine.Play(1.1f);
		var opponent = opponents[0];
		var collider = opponent.GetComponent<BoxCollider>();
		opponent.DestroyOpponent();
		Engine.Play(0.1f);
		// After 0.1 s the collider is expected off and the sliced pieces shown. After another 3.2
		// s the opponent should be put away, and it should spawn again within a further second.
		Assert.True(!collider.enabled && opponent.slicedController.gameObject.activeSelf);
		Engine.Play(3.2f);
		Assert.True(collider.enabled && !opponent.gameObject.activeSelf);
		Engine.Play(1);
		Assert.True(opponent.gameObject.activeSelf);
	}

	[Fact]
	public void ShakenObjectEndsWhereItBegan() {
		Game();
		var camera = Camera.main.transform;
		camera.position = point;
		var opponent = opponents[0];
		// Two overlapping shakes of 0.5 s and 0.2 s, the second through the overload taking an
		// extra vector; once both end, the camera must be back at point.
		opponent.StartCoroutine(opponent.Shake(camera.gameObject, 5, point, 0.5f));
		opponent.StartCoroutine(opponent.Shake(camera.gameObject, 5, point, point, 0.2f));
		Engine.Play(0.1f);
		Assert.NotEqual(point, camera.position);
		Engine.Play(0.5f);
		Assert.Equal(point, camera.position);
	}

	[Fact]
	public void TappedCubeTurnsRed() {
		Touch();
		var blue = ColourOf(cube8);
		Tap(cube8);
		Tap(cube9);
		Tap(sphere);
		Assert.Equal(Color.red, ColourOf(cube9));
		Assert.Equal(blue, ColourOf(cube8));
	}

	[Fact]
	public void TogglesSetPicking() {
		Touch();
		layers.SetAutoSelect(false);
		Tap(cube9);
		layers.SetAutoSelect(true);
		layers.Layer1(false);
		layers.SetAutoUpdate(true);
		EasyTouch.Finger(0, true, point, cube9);
		// With auto-update on, the lift rather than the press decides the picked object. The test
		// expects cube 9 to stay unselected.
		EasyTouch.Finger(0, false, point, cube8);
		layers.SetAutoUpdate(false);
		Assert.Equal(ColourOf(sphere), ColourOf(cube9));
		layers.Layer2(false);
		layers.Layer3(false);
		// ~1792 clears bits 8, 9 and 10 (256 + 512 + 1024) of the all-layers mask, so the three
		// toggles turned off remove those layers.
		Assert.Equal(~1792, (int)EasyTouch.Get3DPickableLayer());
		layers.Layer2(true);
		layers.Layer3(true);
		layers.Layer1(true);
		Tap(cube8);
		Assert.Equal(Color.red, ColourOf(cube8));
	}

	[Fact]
	public void MarkerGoesWithItsFinger() {
		Touch();
		EasyTouch.Finger(0, true, point, null);
		EasyTouch.Finger(1, true, point, cube8);
		EasyTouch.Finger(2, true, point, null);
		// The expected (1, 2, 5) is the camera at the origin plus point with z 5, which is how
		// Gesture.GetTouchToWorldPoint builds it.
		Assert.Equal(new Vector3(1, 2, 5), Markers()[0].transform.position);
		EasyTouch.Finger(0, false, point, null);
		Assert.Single(Markers());
	}

	[Fact]
	public void LoadExampleLoadsTheSceneByName() {
		Touch();
		examples.LoadExample("MultiLayers");
		Assert.Equal("MultiLayers", Application.loadedLevelName);
	}
}
