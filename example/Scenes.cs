// The objects the engine would load from the game's scene files, built in code and wired as the
// inspector would wire them. Objects are named after the field that holds them or their script.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// SetParent with worldPositionStays false keeps the new object's local transform, so At places
	/// it relative to its parent; an inactive parent leaves the child inactive in the hierarchy,
	/// whatever its own flag.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform, false);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Returns the same object so calls nest, as in At (Obj (...), x, y, z).
	/// </summary>
	static GameObject At (GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static Text Label (string name, GameObject parent = null)
	{
		return Obj (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// make runs at once for 0 to count-1, so each array index equals the number passed in.
	/// </summary>
	static GameObject[] Many (int count, System.Func<int, GameObject> make)
	{
		return Enumerable.Range (0, count).Select (make).ToArray ();
	}

	/// <summary>Kept across loads: GameController and IntegrationManager.</summary>
	public static void Persistent ()
	{
		// GameController is a Singleton, whose Awake keeps this whole object, with its sound, fade
		// and audio components, across scene loads.
		GameObject gc = Obj ("GameController");
		GameController controller = gc.AddComponent<GameController> ();
		SoundController sound = controller.soundController = gc.AddComponent<SoundController> ();
		gc.AddComponent<Fading> ();
		// Two separate sources: effects play as one-shots on the first and music on the second, so
		// stopping the music leaves effects alone.
		sound.soundSource = gc.AddComponent<AudioSource> ();
		sound.musicSource = gc.AddComponent<AudioSource> ();
		sound.buttonClick = new AudioClip { name = "buttonClick" };
		sound.cashCollect = new AudioClip { name = "cashCollect" };
		sound.scoreCounter = new AudioClip { name = "scoreCounter" };
		sound.voice = new AudioClip { name = "voice" };
		sound.femaleVoice1 = new AudioClip { name = "femaleVoice1" };
		sound.ingameMusic = new AudioClip { name = "ingameMusic" };

		GameObject im = Obj ("IntegrationManager");
		IntegrationManager manager = im.AddComponent<IntegrationManager> ();
		// All six integration switches are on, and the popup is requested.
		manager.hasAnalytics = manager.hasInappPurchases = manager.hasChartboostAds = true;
		manager.hasHeyzappAds = manager.hasLocalNotification = manager.hasServices = true;
		manager.NeedPopup = true;
		manager.AnalyticsID = "UA-00000000-1";
		manager.HeyzappID = "heyzap-publisher-id";
		manager.AppID = "chartboost-app-id";
		manager.AppSignature = "chartboost-app-signature";
		manager.Description = "Chase the suspects down and collect the cash!";
		manager.ShareTexture = new Texture2D (512, 512, TextureFormat.RGB24, false);
		// 3600 seconds is one hour and 86400 is one day.
		manager.notificationmanager = new[] {
			new IntegrationManager.NotificationManager { Description = "Suspects are on the loose!", Seconds = 3600 },
			new IntegrationManager.NotificationManager { Description = "Your daily bonus is waiting.", Seconds = 86400 }
		};
		// The popup is a template under an inactive Prefabs child, so it is inactive in the
		// hierarchy. The level scene has its own root named Prefabs; neither is active, so Find
		// can't tell the two apart by activity.
		GameObject popUp = Obj ("PopUp", Obj ("Prefabs", im, false));
		GenericPopUp generic = popUp.AddComponent<GenericPopUp> ();
		generic.title_txt = Label ("title_txt", popUp);
		generic.message_txt = Label ("message_txt", popUp);
		generic.button_txt = Label ("button_txt", popUp);
		manager.PopUpObj = popUp;
	}

	/// <summary>Scene 0: the menu.</summary>
	public static void Menu ()
	{
		GameObject mainCam = Obj ("mainCam");
		UIController ui = Obj ("UIController").AddComponent<UIController> ();
		ui.mainCam = mainCam;
		ui.overlayObj = Obj ("overlayObj");
		// Nine camera poses: PanelPos3, for example, sits at x 30, y 5, z -10 and is turned 60
		// degrees about y, twice its x.
		ui.PanelPosList = Many (9, i => At (Obj ("PanelPos" + i), i * 10, 5, -10));
		foreach (GameObject pose in ui.PanelPosList)
			pose.transform.localEulerAngles = new Vector3 (10, pose.transform.localPosition.x * 2, 0);
		string[] panelNames = { "titlePanel", "mainMenuPanel", "missionSelectionPanel", "menuPanel3", "menuPanel4", "menuPanel5", "VehicleSelection", "MissileScreen" };
		// Only titlePanel starts active, and indices 6 and 7 below rely on this name order.
		ui.PanelList = Many (8, i => Obj (panelNames[i], null, i == 0));

		GameObject vehicleScreen = ui.PanelList[6];
		VehicleSelection vehicles = vehicleScreen.AddComponent<VehicleSelection> ();
		vehicles.ui_Controller = ui;
		GameObject vehiclePanel = Obj ("vehiclePanel");
		// Five vehicles, with only vehicle0 shown, each turned by Rotaion. Stats and prices line
		// up by index, so vehicle0 is free and vehicle4 costs 2000.
		vehicles.vehicleList = Many (5, i => Obj ("vehicle" + i, vehiclePanel, i == 0));
		foreach (GameObject vehicle in vehicles.vehicleList)
			vehicle.AddComponent<Rotaion> ();
		vehicles.vehicleStatsList = Many (5, i => Obj ("vehicleStats" + i, vehicleScreen, i == 0));
		vehicles.vehiclePrice_val = new float[] { 0, 500, 1000, 1500, 2000 };
		vehicles.BuyBtn = Obj ("BuyBtn", vehicleScreen);
		// The field takes the label's object, not its Text.
		vehicles.price_txt = Label ("price_txt", vehicleScreen).gameObject;
		vehicles.raceBtn = Obj ("raceBtn", vehicleScreen);
		vehicles.raceBtn.AddComponent<Button> ();
		vehicles.lockImg = Obj ("lockImg", vehicleScreen);
		vehicles.vehicleBtn = Obj ("vehicleBtn", null, false);
		vehicles.unlockAllBtn = Obj ("unlockAllBtn", vehicleScreen);

		MissileScreenUI missiles = ui.PanelList[7].AddComponent<MissileScreenUI> ();
		missiles.ui_Controller = ui;
		missiles.LoadingPanel = Obj ("LoadingPanel", ui.PanelList[7], false);
		missiles.missile_txt = Label ("missile_txt", ui.PanelList[7]);

		GameObject topBarObj = Obj ("TopBarUI");
		TopBarUI topBar = topBarObj.AddComponent<TopBarUI> ();
		GameObject backBtn = Obj ("backBtn", null, false);
		topBar.storeUI = Obj ("InAppScreenUI", null, false);
		InAppScreenUI store = topBar.storeUI.AddComponent<InAppScreenUI> ();
		// The top bar and the store share one back button and the menu camera.
		topBar.backBtn = store.backBtn = backBtn;
		topBar.cam = store.cam = mainCam;
		topBar.totalCash_txt = Label ("totalCash_txt", topBarObj).gameObject;
		topBar.MoreGamesPanel = Obj ("MoreGamesPanel", null, false);
		topBar.dailybonus = Obj ("dailybonus", null, false);

		UIHandler handler = Obj ("UIHandler").AddComponent<UIHandler> ();
		handler.backMoreGame = Obj ("backMoreGame", null, false);

		GameObject background = Obj ("background");
		// Tiling's rend is the Renderer on its own object.
		background.AddComponent<Tiling> ().rend = background.AddComponent<Renderer> ();
	}

	/// <summary>Scene 1: the level.</summary>
	public static void Level ()
	{
		// The inactive Prefabs root holds templates; everything built under it stays inactive in
		// the hierarchy even though its own flag is on.
		GameObject prefabs = Obj ("Prefabs", null, false);
		GameObject cash = Obj ("Cash", prefabs);
		GameObject stack = Obj ("MoneyStack", cash);
		stack.AddComponent<MoneyPack> ();
		stack.AddComponent<BoxCollider> ();
		stack.AddComponent<Rotaion> ();
		GameObject grenade = Thrown ("Grenade", prefabs);
		grenade.AddComponent<Grenade> ().explosionObj = Explosion (grenade);
		GameObject mine = Thrown ("Mine", prefabs);
		mine.AddComponent<Mine> ().explosionObj = Explosion (mine);
		// One set of five vehicle textures and three enemy textures is shared by every enemy built
		// below.
		Texture[] vehicleTextures = Enumerable.Range (0, 5).Select (i => new Texture { name = "vehicleTexture" + i }).ToArray ();
		Texture[] enemyTextures = Enumerable.Range (0, 3).Select (i => new Texture { name = "enemyTexture" + i }).ToArray ();
		RCC_Camera rccCamera = At (Obj ("RCC_Camera"), 0, 10, -20).AddComponent<RCC_Camera> ();
		// Wraps Enemy so that the prefab and every placed enemy get the shared textures and a
		// health panel that follows the camera.
		System.Func<string, GameObject, EnemyController.EnemyType, GameObject> enemy = (name, parent, type) => {
			GameObject e = Enemy (name, parent, type, cash, grenade, mine);
			EnemyController controller = e.GetComponent<EnemyController> ();
			controller.vehicleTextures = vehicleTextures;
			controller.enemyTextures = enemyTextures;
			controller.enemyPanel.GetComponent<FollowSlider> ().target = rccCamera.transform;
			return e;
		};

		GameSceneController scene = Obj ("GameSceneController").AddComponent<GameSceneController> ();
		// Ten entries each: five enemies and a limit of 120 for every level, with every mission
		// progression value set to 1.
		scene.TotalNoOfEnemiesInEachLevel = Enumerable.Repeat (5, 10).ToArray ();
		scene.TotalTimeToCompleteLevel = Enumerable.Repeat (120, 10).ToArray ();
		scene.MP = Enumerable.Range (0, 10).Select (i => new GameSceneController.MissionProgression { A = 1, B = 1, C = 1, D = 1, E = 1 }).ToArray ();
		// Ten positions 10 apart on z: PlayerPos1 sits at z 0 and PlayerPos10 at z 90.
		scene.MissionWisePlayerPosition = Many (10, i => At (Obj ("PlayerPos" + (i + 1)), 0, 0, i * 10)).Select (go => go.transform).ToArray ();
		scene.enemyPos = At (Obj ("enemyPos"), 100, 0, 0).transform;
		scene.EnemyPrefab = enemy ("Enemy", prefabs, EnemyController.EnemyType.EnemyWithCar);
		scene.miniMap = Obj ("miniMap").AddComponent<MapCanvasController> ();

		UIManager ui = Obj ("UIManager").AddComponent<UIManager> ();
		// Five player cars, as many as the menu's vehicles, all built as templates under Prefabs.
		ui.PlayerList = Many (5, i => Player ("Player" + i, prefabs));
		ui.TargetStatus_lbl = Label ("TargetStatus_lbl");
		ui.timer_lbl = Label ("timer_lbl");
		ui.cashCollect_lbl = Label ("cashCollect_lbl");
		ui.missileCount_txt = Label ("missileCount_txt");
		ui.EndingMsg_txt = Label ("EndingMsg_txt");
		// The health bar is a Scrollbar, so show prints its size.
		ui.playerHealthSlider = Obj ("playerHealthSlider").AddComponent<Scrollbar> ();
		ui.pausePanel = Obj ("pausePanel", null, false);
		ui.pausePanel.AddComponent<PauseUI> ().loadingBG = Obj ("loadingBG", ui.pausePanel, false);
		// The level complete and game over screens are templates under Prefabs, each with an
		// inactive loading object.
		ui.LevelComppleteUI_Prefab = LevelComplete (prefabs);
		GameObject gameOver = Obj ("GameOverUI", prefabs);
		gameOver.AddComponent<AudioSource> ();
		gameOver.AddComponent<GameOverUI> ().ref_loading = Obj ("GameOverUI_ref_loading", gameOver, false);
		ui.GameOverUI_Prefab = gameOver;
		ui.UIParent = Obj ("UIParent");
		ui.controlpanel = Obj ("controlpanel", null, false);
		// Ten inactive level roots, Level1 to Level10.
		ui.LevelWiseEnemy = Many (10, i => Obj ("Level" + (i + 1), null, false));
		for (int n = 1; n <= 10; n++) {
			GameObject level = ui.LevelWiseEnemy[n - 1];
			// Many runs the lambda inside this iteration, so it reads the current n; if the call
			// were deferred, every call would see 11.
			level.AddComponent<Level> ().TotalEnemyVehicles = Many (5, j => {
				// For n 3 and j 1 this builds Enemy3_B of type 2 at (180, 0, 20), and its
				// CashPrice becomes 200.
				GameObject e = enemy ("Enemy" + n + "_" + "ABCDE"[j], null, (EnemyController.EnemyType)(j + 1));
				// Placed enemies are roots, not children of their level object, and each starts
				// inactive by its own flag.
				e.SetActive (false);
				return At (e, 150 + 30 * j, 0, (n - 1) * 10);
			});
		}
		for (int i = 1; i <= 2; i++) {
			// ResetPoint1 sits at z 200 and ResetPoint2 at z 400, each tagged and given a
			// collider.
			GameObject reset = At (Obj ("ResetPoint" + i), 0, 0, 200 * i);
			reset.tag = "ResetPlayerPos";
			reset.AddComponent<BoxCollider> ();
		}
		Obj ("Heli").AddComponent<Heli> ().transform.localEulerAngles = new Vector3 (0, 45, 10);
	}

	static GameObject Thrown (string name, GameObject parent)
	{
		GameObject go = Obj (name, parent);
		go.AddComponent<BoxCollider> ();
		go.AddComponent<Rigidbody> ();
		return go;
	}

	static GameObject Explosion (GameObject parent)
	{
		GameObject explosion = Obj ("explosionObj", parent);
		// Both explosion parts are added switched off; Detonator acts in OnEnable, so enabling it
		// later sets the explosion off.
		explosion.AddComponent<Detonator> ().enabled = false;
		explosion.AddComponent<DetonatorForce> ().enabled = false;
		return explosion;
	}

	static GameObject Player (string name, GameObject parent)
	{
		GameObject p = Obj (name, parent);
		// The Player tag is what enemy launchers aim at.
		p.tag = "Player";
		p.AddComponent<BoxCollider> ();
		p.AddComponent<Rigidbody> ();
		PlayerController player = p.AddComponent<PlayerController> ();
		player.rccCarController = p.AddComponent<RCC_CarControllerV3> ();
		player.rccCarController.enabled = false;
		player.rccCarCameraConfig = p.AddComponent<RCC_CameraConfig> ();
		player.weaponController = p.AddComponent<WeaponController> ();
		// The gun keeps the launcher defaults of 10 damage within 100; the missile launcher hits
		// for 50 within 150.
		WeaponLauncher gun = Obj ("gun", p).AddComponent<WeaponLauncher> ();
		gun.TargetTag = new[] { "Enemy" };
		WeaponLauncher missile = Obj ("missileLauncher", p).AddComponent<WeaponLauncher> ();
		missile.TargetTag = new[] { "Enemy" };
		missile.Damage = 50;
		missile.Distance = 150;
		missile.isFireMissile = true;
		// Index 0 is the gun and index 1 the missile launcher.
		player.weaponLauncher = new[] { gun, missile };
		return p;
	}

	static GameObject Enemy (string name, GameObject parent, EnemyController.EnemyType type, GameObject cash, GameObject grenade, GameObject mine)
	{
		GameObject e = Obj (name, parent);
		// The Enemy tag is what player launchers aim at.
		e.tag = "Enemy";
		e.AddComponent<BoxCollider> ();
		EnemyController controller = e.AddComponent<EnemyController> ();
		Destroyer destroyer = controller.destroyer = e.AddComponent<Destroyer> ();
		// Destroyer starts off and is wired to the car, character, AI and camera parts on the same
		// object.
		destroyer.enabled = false;
		destroyer.enemyControlller = controller;
		destroyer.rccCarControllerV3 = e.AddComponent<RCC_CarControllerV3> ();
		destroyer.rccCharacterController = e.AddComponent<RCC_CharacterController> ();
		destroyer.rccAICarController = e.AddComponent<RCC_AICarController> ();
		destroyer.rccCameraConfig = e.AddComponent<RCC_CameraConfig> ();
		destroyer.anim = controller.enemyAnimator = e.AddComponent<Animator> ();
		destroyer.mapMarker = e.AddComponent<MapMarker> ();
		destroyer.cashPrefab = cash;
		// Set in the inspector for placed enemies: SetBehavior's price for the type, 100 to 500.
		destroyer.CashPrice = 100 * (int) type;
		destroyer.Obj = Many (2, i => Obj ("debris" + i, e));
		destroyer.explosionObj = Explosion (e);
		controller.selectedType = type;
		controller.Enemy = e;
		controller.enemyPanel = At (Obj ("enemyPanel", e), 0, 3, 0);
		controller.healthSlider = controller.enemyPanel.AddComponent<Image> ();
		controller.enemyPanel.AddComponent<FollowSlider> ();
		controller.rifle = Obj ("rifle", e);
		controller.rocket = Obj ("rocket", e);
		// The enemy rifle hits for 2 and the rocket for 5, both within the default range of 100.
		WeaponLauncher rifle = controller.rifle.AddComponent<WeaponLauncher> ();
		rifle.TargetTag = new[] { "Player" };
		rifle.Damage = 2;
		WeaponLauncher rocket = controller.rocket.AddComponent<WeaponLauncher> ();
		rocket.TargetTag = new[] { "Player" };
		rocket.Damage = 5;
		controller.weaponLauncher = new[] { rifle, rocket };
		controller.enemyHandPos = At (Obj ("enemyHandPos", e), 1, 1, 0);
		controller.enemyCollider = Obj ("enemyCollider", e);
		controller.enemyCollider.AddComponent<MeshRenderer> ();
		controller.enemyCollider.AddComponent<BoxCollider> ();
		controller.enemyModel = Obj ("enemyModel", e);
		// The enemy model gets three fresh materials.
		controller.enemyModel.AddComponent<SkinnedMeshRenderer> ().materials = new[] { new Material (), new Material (), new Material () };
		controller.grenadePrefab = grenade;
		controller.minePrefab = mine;
		return e;
	}

	static GameObject LevelComplete (GameObject parent)
	{
		GameObject go = Obj ("LevelCompleteUI", parent);
		go.AddComponent<AudioSource> ();
		LevelCompleteUI screen = go.AddComponent<LevelCompleteUI> ();
		screen.coin_lbl = Label ("coin_lbl", go);
		// Named apart from the level's timer_lbl, so a lookup by name finds the right label.
		screen.timer_lbl = Label ("LevelCompleteUI_timer_lbl", go);
		screen.total_lbl = Label ("total_lbl", go);
		screen.btnPanel = Obj ("btnPanel", go, false);
		screen.ref_loading = Obj ("ref_loading", go, false);
		return go;
	}

	/// <summary>Scene 2: the race.</summary>
	public static void Race ()
	{
		GameObject canvas = Obj ("canvas");
		canvas.tag = "menuUI";
		calculatePosition race = Obj ("calculatePosition").AddComponent<calculatePosition> ();
		// Four cameras stand at the corners of a 100 by 100 square on the ground plane; one player
		// car and two opponents sit 10 either side of the origin on z.
		race.cams = new[] { At (Obj ("cam0"), 0, 0, 0), At (Obj ("cam1"), 100, 0, 0), At (Obj ("cam2"), 100, 0, 100), At (Obj ("cam3"), 0, 0, 100) };
		race.playerCars = new[] { Obj ("playerCar") };
		race.totalAICars = new[] { At (Obj ("opponent1"), 0, 0, 10), At (Obj ("opponent2"), 0, 0, -10) };
		// Set by the race setup screen, which is not in the project: race every opponent in the scene.
		Const.NoOfOpponents = race.totalAICars.Length;
		race.positionLabel = Label ("positionLabel", canvas);
		race.lapsLabel = Label ("lapsLabel", canvas);
		race.wrongWay = Label ("wrongWay", canvas);
		// Three counter sprites sit on the canvas, and wrongWayImg starts hidden.
		race.counterSprites = Many (3, i => Obj ("counterSprite" + i, canvas));
		race.wrongWayImg = Obj ("wrongWayImg", canvas, false);
		// The two finish panels live under an inactive Resources root and are registered with the
		// engine by name.
		GameObject resources = Obj ("Resources", null, false);
		Engine.RegisterAsset ("FinishPanel", Obj ("FinishPanel", resources));
		Engine.RegisterAsset ("GameFinishPanel", Obj ("GameFinishPanel", resources));
	}
}
