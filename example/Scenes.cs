// The engine's part: builds the scenes that the Unity editor would hold, from the game's own
// classes, with blank placeholder objects where the game has art.
using TMPro;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Floor and block prefabs go on this layer, and the player's ground mask is built from it as 1
	/// &lt;&lt; 8 = 256, so the ground check only finds those objects.
	/// </summary>
	public const int GroundLayer = 8;
	/// <summary>
	/// The level table uses stick rows 0 to 5, so each Id there has one of these six sticks.
	/// </summary>
	public const int Sticks = 6;

	// The objects of the scenes last built, for the host to drive and read.
	public static AchivController Achievements;
	public static GameObject Player;
	public static Puntuacion Score;
	public static FadeInScreen Fade;
	public static FlashItScript Flash;
	public static GameObject Generator, GeneratorFixed;

	/// <summary>
	/// Program calls this before its first Application.LoadLevel, so both scene names have a
	/// builder by then.
	/// </summary>
	public static void Register () {
		Engine.SceneBuilders["MenuScene"] = BuildMenu;
		Engine.SceneBuilders["GameScene"] = BuildGame;
	}

	/// <summary>What the menu scene holds and keeps: the game state, sign-in and ads.</summary>
	public static void BuildMenu () {
		// EstadoJuego's Awake keeps the first instance across loads and destroys any later one, so
		// building this menu again leaves the existing state in place.
		new GameObject ("EstadoJuego").AddComponent<EstadoJuego> ();
		// Registered before the sign-in at start is posted, so pending achievements are sent.
		Achievements = new GameObject ("Achievements").AddComponent<AchivController> ();
		Achievements.ShowAchivments = true;
		new GameObject ("PlayServices").AddComponent<PlayServicesController> ();
		new GameObject ("BannerAds").AddComponent<BannerAdsFlow> ();
		new GameObject ("InterstitialAds").AddComponent<InterstitialAdsFlow> ();
	}

	public static void BuildGame () {
		GameObject floor = Make ("Floor", null, 0, -1, true);
		floor.layer = GroundLayer;
		floor.AddComponent<Collider2D> ();

		// The player stands on the floor; its ground check is at its feet.
		Player = Make ("Player", null, 0, -0.5f, true);
		Player.tag = "Player";
		Player.AddComponent<Animator> ();
		Player.AddComponent<Rigidbody2D> ();
		Player.AddComponent<AudioSource> ();
		Player.AddComponent<Collider2D> ();
		ControladorPersonaje personaje = Player.AddComponent<ControladorPersonaje> ();
		// The player stands at y -0.5, so this check 0.5 below it sits at y -1, the floor's
		// height.
		personaje.comprobadorSuelo = Make ("GroundCheck", Player, 0, -0.5f, true).transform;
		personaje.mascaraSuelo = 1 << GroundLayer;
		personaje.lifeSprite = Make ("LifeSprite", null, 0, 0, true);

		GameObject camera = Make ("Main Camera", null, 0, 0, true);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		// The camera follows the player's transform and not a copy of its position.
		camera.AddComponent<SeguirPersonaje> ().personaje = Player.transform;

		// Both generators with the same sticks, spawn points and prefabs; SelectGenerator starts one.
		GameObject[] sticks = new GameObject[Sticks];
		for (int i = 0; i < Sticks; i++) {
			// Sticks are stacked one unit apart, at y 0 to 5, one per row index.
			sticks[i] = Make ("Stick" + i, null, 0, i, true);
		}
		Transform[] left = new Transform[10], right = new Transform[10];
		for (int i = 0; i < 10; i++) {
			// Worked positions: left spawn points run x -2, -2.5, ... -6.5 and right ones 2, 2.5,
			// ... 6.5, ten a side.
			left[i] = Make ("Left" + i, null, -2 - 0.5f * i, 0, true).transform;
			right[i] = Make ("Right" + i, null, 2 + 0.5f * i, 0, true).transform;
		}
		GameObject[] blocks = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			blocks[i] = Prefab ("Block" + i, "GameBlockObject");
			blocks[i].AddComponent<Collider2D> ();
			// On the ground layer, so a block under the player counts as ground for the jump
			// check.
			blocks[i].layer = GroundLayer;
			blocks[i].AddComponent<Bloque> ();
			Make ("Corner", blocks[i], 0, 0, true).AddComponent<Corners> ();
		}
		GameObject coin = Prefab ("Coin", "GameBlockObject");
		coin.AddComponent<Collider2D> ();
		coin.AddComponent<Coins> ().itemSoundClip = new AudioClip ("coin");
		GameObject star = Prefab ("NinjaStar", "GameBlockObject");
		star.AddComponent<Collider2D> ();
		star.AddComponent<NinjaStar> ();
		Make ("Spin", star, 0, 0, true).AddComponent<Animator> ();
		GameObject starNoCollision = Prefab ("NinjaStarNoCollision", "GameBlockObject");
		Make ("Spin", starNoCollision, 0, 0, true).AddComponent<Animator> ();

		// Both start inactive, and Program reads Generator.activeSelf to tell which one was
		// chosen.
		Generator = Make ("Generator", null, 0, 0, false);
		GeneratorFixed = Make ("GeneratorFixed", null, 0, 0, false);
		// The two generator types share no shown base with these fields, so dynamic binds each
		// assignment at run time; a misspelled field throws a RuntimeBinderException there instead
		// of failing to compile.
		foreach (dynamic generator in new Component[] { Generator.AddComponent<GeneratorBlocks> (), GeneratorFixed.AddComponent<GeneratorBlocksFixedUpdate> () }) {
			generator.StickGameObjects = sticks;
			generator.BlockSizes = blocks;
			generator.BlocksPositionLeft = left;
			generator.BlocksPositionRight = right;
			generator.coin = coin;
			generator.ninjaStar = star;
			generator.ninjaStarNoCollision = starNoCollision;
		}
		SelectGenerator select = new GameObject ("SelectGenerator").AddComponent<SelectGenerator> ();
		select.Update = Generator;
		select.FixedUpate = GeneratorFixed;

		Score = new GameObject ("Puntuacion").AddComponent<Puntuacion> ();
		Score.score = Text ("Score", Score.gameObject);
		Score.level = Text ("Level", Score.gameObject);
		Score.lifes = Text ("Lifes", Score.gameObject);

		GameObject flash = new GameObject ("Flash");
		flash.AddComponent<Animator> ();
		flash.AddComponent<AudioSource> ();
		Flash = flash.AddComponent<FlashItScript> ();
		Flash.Triangle = Make ("Triangle", flash, 0, 0, false);

		// The overlay: its views start hidden; each end view continues on a click.
		GameObject fade = new GameObject ("FadeInScreen");
		fade.AddComponent<AudioSource> ();
		Fade = fade.AddComponent<FadeInScreen> ();
		// The overlay reads the same Puntuacion the score texts belong to.
		Fade.puntuacion = Score;
		Fade.TextsGameInfo = Make ("TextsGameInfo", fade, 0, 0, false);
		Fade.txtTotal = Text ("Total", Fade.TextsGameInfo);
		Fade.txtLifes = Text ("Lifes", Fade.TextsGameInfo);
		Fade.TxtPercentage = Text ("Percentage", Fade.TextsGameInfo);
		Fade.TextsBackButton = Make ("TextsBackButton", fade, 0, 0, false);
		Fade.TextsLevelCompleted = Make ("TextsLevelCompleted", fade, 0, 0, false);
		Fade.txtLevelSelectedCompleted = Text ("Completed", Fade.TextsLevelCompleted);
		Fade.txtLevelSelectedCompleted2 = Text ("Completed2", Fade.TextsLevelCompleted);
		Fade.TextsGameOver = Make ("TextsGameOver", fade, 0, 0, false);
		Fade.TextsDied = Make ("TextsDied", fade, 0, 0, false);
		foreach (GameObject view in new[] { Fade.TextsLevelCompleted, Fade.TextsGameOver, Fade.TextsDied }) {
			// Program clicks TextsLevelCompleted through this controller to go on to the next
			// level.
			view.AddComponent<LevelCompletedClickController> ();
		}
		Fade.RegardTexts = Make ("RegardTexts", fade, 0, 0, false);
		Fade.TxtReward = Text ("Reward", Fade.RegardTexts);
		// The reward view is told which completed view it belongs to.
		RewardScreen reward = Fade.RegardTexts.AddComponent<RewardScreen> ();
		reward.levelCompleteScreen = Fade.TextsLevelCompleted;
		reward.textTochange1 = Text ("Plus", Fade.RegardTexts);
		reward.textTochange2 = Text ("Reach", Fade.RegardTexts);
		// Unlike the views above, both animation targets start active.
		Fade.ScreenToAnim = Make ("ScreenToAnim", fade, 0, 0, true);
		Fade.ScreenToAnim.AddComponent<Animator> ();
		Fade.QuadToAnim = Make ("QuadToAnim", fade, 0, 0, true);
	}

	private static GameObject Make (string name, GameObject parent, float x, float y, bool active) {
		GameObject go = new GameObject (name);
		// The flag set here is the object's own; a child made active under an inactive parent,
		// such as a text under TextsLevelCompleted, still stays hidden until that parent is shown.
		go.SetActive (active);
		if (parent != null) {
			go.transform.SetParent (parent.transform);
		}
		// Set after parenting, so x and y are relative to the parent; with no parent they are
		// world coordinates.
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	// Prefabs stay inactive, so they don't play; their clones are shown when released.
	private static GameObject Prefab (string name, string tag) {
		GameObject go = Make (name, null, 0, 0, false);
		go.tag = tag;
		return go;
	}

	private static TextMeshPro Text (string name, GameObject parent) {
		// Each text is an active child, so it shows or hides with its parent view.
		return Make (name, parent, 0, 0, true).AddComponent<TextMeshPro> ();
	}
}
