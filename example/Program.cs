// The host: builds and wires the scenes, plays frames, clicks, taps and animation events, and prints the jobs.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds each scene's built objects in static fields so that the host and the tests, which import
/// Program statically, can reach them after a builder returns. A field filled by an earlier scene
/// points at destroyed objects once a later scene loads.
/// </summary>
public static class Program {
	public static CharacterSelectController freeTile, dearTile;
	public static GuiViewController gui;
	public static Image hero;
	public static NoAdsController noAds;
	public static GameObject heroGO, cube8, cube9, sphere;
	public static OpponentController[] opponents;
	public static MultiLayerUI layers;
	public static LoadExamples examples;

	/// <summary>
	/// Runs the shop, game and touch scenes in that order. Each builder loads its level first, and
	/// each step prints one summary line.
	/// </summary>
	public static void Main() {
		Shop();
		// The free tile gets three clicks, the number the dear-tile test needs to buy, equip and
		// open pre-play once the hero is affordable. The dear tile is clicked with no currency
		// given.
		foreach (var tile in new[] { freeTile, freeTile, freeTile, dearTile }) {
			tile.ItemClick();
			Console.WriteLine($"clicked {tile.char_id}: {State(tile)}; pre-play {gui.prePlayPanel.activeSelf}; no-ads bought {noAds.adsBoughtGO.activeSelf}");
		}

		Game();
		var (first, shooter) = (opponents[0], opponents[1]);
		var camera = Camera.main.transform;
		// The spawner first acts about a second into the scene and then each second, so 3.1 s
		// brings out both opponents. The run-in test expects the first, spawned at x -10, to be at
		// x 0 by then.
		Engine.Play(3.1f);
		first.DestroyOpponent();
		shooter.StartCoroutine(shooter.Shake(camera.gameObject, 5, new Vector3(1, 1, 0), 0.1f));
		Engine.Play(4);
		shooter.Shoot();
		// SendMessage calls the opponent's non-public Laser method and stands in for the animation
		// event.
		shooter.gameObject.SendMessage("Laser");
		Engine.Play(0.2f);
		Console.WriteLine($"opponent 1 back: {first.gameObject.activeSelf}; laser at x {shooter.laserEffect.transform.position.x}; camera at x {camera.position.x}");

		Touch();
		Tap(cube8);
		Tap(cube9);
		layers.Layer1(false);
		Tap(cube8);
		// Fingers 0 and 1 press on nothing and only finger 0 lifts. A marker destroys itself when
		// its own finger lifts, so any marker counted below belongs to finger 1.
		EasyTouch.Finger(0, true, default, null);
		EasyTouch.Finger(1, true, default, null);
		EasyTouch.Finger(0, false, default, null);
		Console.WriteLine($"red: cube 8 {ColourOf(cube8).r}, cube 9 {ColourOf(cube9).r}; markers: {Markers().Length}");
		// The tests expect this to load the level named MultiLayers, which destroys the touch
		// scene's objects.
		examples.LoadExample("MultiLayers");
	}

	/// <summary>
	/// Makes an active object, so the new component wakes in the next frame.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Add(name, parent, true).AddComponent<T>();

	/// <summary>
	/// Objects start inactive unless asked. The engine wakes only objects active in hierarchy, so
	/// Awake and OnEnable wait until SetActive(true).
	/// </summary>
	static GameObject Add(string name, Transform parent, bool active = false) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	static void Audio() {
		var audio = Add<AudioManager>("audio");
		audio.gameObject.AddComponent<AudioSource>();
		audio.guiError = new AudioClip { name = "gui error" };
		audio.blaster = new AudioClip { name = "blaster" };
	}

	/// <summary>
	/// Reads a tile as text: "buy" with the cost while the buy object is shown, else "choose" with
	/// its text, or "play", then the sprite name, as in "choose Ninja Hero/ninja/main". A null
	/// sprite leaves a trailing space.
	/// </summary>
	public static string State(CharacterSelectController tile) =>
		tile.buyGO.activeSelf ? "buy " + tile.costText.text : (tile.chooseGO.activeSelf ? "choose " + tile.chooseText.text : "play") + " " + tile.charImage.sprite?.name;

	public static void Shop() {
		Application.LoadLevel("shop");
		// Wake calls Awake in creation order, which is why the store object comes before the tiles
		// and the no-ads button.
		Add<SoomlaStart>("store");
		Audio();
		// The pre-play test expects the camera at z -10 once a hero is chosen.
		Add<CameraController>("camera").startPosition = new Vector3(0, 1, -10);
		gui = Add<GuiViewController>("gui");
		gui.shopPanel = Add("shop", gui.transform, true);
		gui.prePlayPanel = Add("pre-play", gui.transform);
		freeTile = Tile("ninja");
		dearTile = Tile("samurai");
		// One new Image becomes both the hero field and the loader's target.
		hero = Add<HeroSpritesLoader>("hero sprites").heroImage = Add<Image>("hero");
		noAds = Add<NoAdsController>("no ads");
		noAds.buyAdsGO = Add("buy", noAds.transform);
		noAds.adsBoughtGO = Add("bought", noAds.transform);
		// Play(0) still runs one 0.02 s frame because the loop tests its end after the body. Every
		// active behaviour gets Awake, OnEnable, Start and one Update.
		Engine.Play(0);
	}

	static CharacterSelectController Tile(string id) {
		// Tiles sit under the shop panel, so hiding that panel takes them out of the active scene
		// as well.
		var tile = Add<CharacterSelectController>(id, gui.shopPanel.transform);
		tile.char_id = id;
		tile.mainImage = tile.gameObject.AddComponent<Image>();
		tile.charImage = Add<Image>("hero", tile.transform);
		// The buy, choose and play children start inactive, and State reads which one is shown.
		tile.buyGO = Add("buy", tile.transform);
		tile.costText = tile.buyGO.AddComponent<Text>();
		tile.chooseGO = Add("choose", tile.transform);
		tile.chooseText = tile.chooseGO.AddComponent<Text>();
		tile.playGO = Add("play", tile.transform);
		return tile;
	}

	public static void Game() {
		Application.LoadLevel("game");
		Add<Camera>("camera");
		Audio();
		heroGO = Add<Animator>("hero").gameObject;
		Add<GameController>("game").hero = heroGO;
		var spawner = Add<OpponentsSpawner>("spawner");
		// The spawner and Program share one array, so Main and the tests index the same opponents
		// the spawner activates.
		spawner.opponents = opponents = new[] { Opponent("opponent 1"), Opponent("opponent 2") };
		Engine.Play(0);
	}

	static OpponentController Opponent(string name) {
		var opponent = Add<OpponentController>(name);
		opponent.gameObject.AddComponent<Animator>();
		opponent.gameObject.AddComponent<BoxCollider>();
		var t = opponent.transform;
		opponent.shadowWall = Add("shadow wall", t, true);
		opponent.shadowWall.transform.localPosition = new Vector3(0, -1, 2);
		opponent.shadowGround = Add("shadow ground", t, true);
		opponent.hitEffect = Add("hit effect", t);
		opponent.laserEffect = Add("laser", t);
		opponent.muzzleFlashEffect = Add("muzzle flash", t);
		opponent.slicedController = Add<SlicedController1>("sliced", t);
		// The piece is added before the sliced object is switched off, so it is already a child
		// when SlicedController1 first wakes and records positions.
		Add("piece", opponent.slicedController.transform, true);
		opponent.slicedController.gameObject.SetActive(false);
		// Opponents start inactive, since the spawner only brings out inactive ones.
		opponent.gameObject.SetActive(false);
		return opponent;
	}

	public static void Touch() {
		Application.LoadLevel("touch");
		Add<Camera>("camera");
		// Cube 8 and the sphere share layer 8, and cube 9 is on layer 9. The tap test expects a
		// sphere tap to leave the red cube as it is.
		cube8 = Shape("Cube", 8);
		cube9 = Shape("Cube", 9);
		sphere = Shape("Sphere", 8);
		Add<CubeSelect>("cube select");
		layers = Add<MultiLayerUI>("multi layer ui");
		// Engine.Asset takes the marker out of the scene list before any frame wakes it. It
		// therefore acts as a prefab: it never subscribes to lifts, and Markers counts only its
		// clones.
		Add<MutliFingersScreenTouch>("fingers").touchGameObject = Engine.Asset(Add<FingerTouch>("marker").gameObject);
		examples = Add<LoadExamples>("examples");
		Engine.Play(0);
	}

	static GameObject Shape(string name, int layer) {
		var renderer = Add<Renderer>(name);
		renderer.material.color = new Color(60.0f / 255, 143.0f / 255, 201.0f / 255);
		renderer.gameObject.layer = layer;
		return renderer.gameObject;
	}

	public static Color ColourOf(GameObject shape) => shape.GetComponent<Renderer>().material.color;

	public static void Tap(GameObject hit) {
		// Presses and lifts finger 0 over the same object at screen point zero.
		EasyTouch.Finger(0, true, default, hit);
		EasyTouch.Finger(0, false, default, hit);
	}

	public static FingerTouch[] Markers() => GameObject.FindObjectsOfType<FingerTouch>();
}
