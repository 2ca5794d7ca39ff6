/*
 * Builds the four scenes as factory methods that Register hands to the engine by name. Each
 * factory creates objects, adds the game's components and points their public fields at one
 * another. The shared helpers each make an object with a name, tag, parent and active state.
 * Button also adds a collider at a position of its own, and Prefab turns the object into an engine
 * prefab with a trigger or solid collider. Game builds prefabs before the generators and
 * controllers that take them. Ground detection depends on GROUND_LAYER being used both as the
 * layer of ground objects and in the runner's layer mask.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The four scenes in build order, built from the game's own components with every public field
/// that the scripts read set, as the editor's scenes would have them. Art and sound are blank
/// placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Layer 8 is set on ground pieces and the runner's Ground child, and the runner's mask is 1
	/// &lt;&lt; 8 = 256. OverlapCircle keeps a collider only when the mask has the bit for its
	/// layer, so the two values must stay in step.
	/// </summary>
	const int GROUND_LAYER = 8;
	/// <summary>
	/// Counts every button made since start, across all scenes and loads; it is never reset, so no
	/// two buttons share an x position.
	/// </summary>
	static int buttons;

	public static void Register()
	{
		Engine.Register("MenuScene", Menu);
		Engine.Register("GameScene", Game);
		Engine.Register("ShopScene", Shop);
		Engine.Register("StoreExample", StoreExample);
	}

	/// <summary>
	/// The tag and parent are set before SetActive. An object made with active false, and every
	/// child later put under it, stays inactive in the hierarchy until it is turned on.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	// A tappable object: a collider at a place of its own, away from the run.
	static GameObject Button(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = Obj(name, parent, tag, active);
		// The x grows by 10 per button: the first sits at (100, 100), the second at (110, 100),
		// the third at (120, 100).
		go.transform.position = new Vector3(100 + 10 * buttons++, 100, 0);
		go.AddComponent<Collider2D>();
		return go;
	}

	static TextMesh Label(string name, GameObject parent = null)
	{
		return Obj(name, parent).AddComponent<TextMesh>();
	}

	static Text UiText(string name, GameObject parent = null)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	/// <summary>
	/// The collider goes on the object Engine.Prefab returns. It is a trigger unless trigger is
	/// false, as for ground pieces and cutters.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged", bool trigger = true)
	{
		GameObject go = Engine.Prefab(Obj(name, null, tag));
		go.AddComponent<Collider2D>().isTrigger = trigger;
		return go;
	}

	static GameObject Camera()
	{
		GameObject camera = Obj("MainCamera", null, "MainCamera");
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// Each generator class is set through reflection by field name, so every T used here must have
	/// public float fields timeMin and timeMax. Generators start at x 20 unless moved afterwards.
	/// </summary>
	static T Generator<T>(string name, float timeMin, float timeMax) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name);
		go.transform.position = new Vector3(20, 0, 0);
		T generator = go.AddComponent<T>();
		typeof(T).GetField("timeMin").SetValue(generator, timeMin);
		typeof(T).GetField("timeMax").SetValue(generator, timeMax);
		return generator;
	}

	/// <summary>
	/// The login and rate popups start inactive. The Facebook button is both tappable and the
	/// menu's fbObjectImage.
	/// </summary>
	static void Menu()
	{
		Camera();
		MenuController menu = Obj("Menu").AddComponent<MenuController>();
		menu.highScore = Label("HighScore").gameObject;
		menu.coinsLabel = Label("Coins").gameObject;
		menu.fbLoginObject = Obj("LoginPopup", null, "Untagged", false);
		menu.rateObject = Obj("RatePopup", null, "Untagged", false);
		menu.fbObjectImage = Button("FacebookButton", null, "FacebookButton");
		Button("Play", null, "Play");
		Button("ShopIcon", null, "ShopIcon");
	}

	/// <summary>
	/// Each upgrade slider sits on its own object, and every price and count label is a UI Text
	/// rather than a TextMesh.
	/// </summary>
	static void Shop()
	{
		Camera();
		BuySceneController shop = Obj("Shop").AddComponent<BuySceneController>();
		shop.dialogApple = Obj("DialogApple");
		shop.dialogBanana = Obj("DialogBanana");
		shop.dialogCoins = Obj("DialogCoins");
		shop.starSlider = Obj("StarUpgradeSlider");
		shop.starSlider.AddComponent<Slider>();
		shop.jumpSlider = Obj("JumpUpgradeSlider");
		shop.jumpSlider.AddComponent<Slider>();
		shop.starUpgradeBuyLabel = UiText("StarUpgradePrice");
		shop.jumpUpgradeBuyLabel = UiText("JumpUpgradePrice");
		shop.starPowerCounterLabel = UiText("SavedStars");
		shop.coinsLabelObject = UiText("Coins");
		shop.diamondLabelObject = UiText("Diamonds");
	}

	/// <summary>
	/// This scene has no camera. The store window only gets the test cube's transform.
	/// </summary>
	static void StoreExample()
	{
		GameObject cube = Obj("testCube");
		Obj("StoreWindow").AddComponent<ExampleWindow>().cube = cube.transform;
		Obj("StartAppBack").AddComponent<StartAppBackPlugin>();
	}

	static void Game()
	{
		GameObject camera = Camera();
		// The camera also carries the AudioSource and the FollowMonkey component, whose monkey
		// field is filled in once the runner exists.
		camera.AddComponent<AudioSource>();
		FollowMonkey follow = camera.AddComponent<FollowMonkey>();
		GameObject background = Obj("Background");
		background.AddComponent<Renderer>();
		background.AddComponent<Scroll>().offset = 0.1f;
		Obj("Points").AddComponent<PointsController>();

		// Prefabs
		GameObject sparks = Prefab("Sparks");
		// The shared spark prefab is reused by the fruit, the jump power, the gift box, the gift
		// and the particle generator.
		sparks.AddComponent<ParticleEmitter>().maxEnergy = 1;
		// Ground pieces are solid, not triggers, and sit on the ground layer the runner's ground
		// check looks for.
		GameObject groundPiece = Prefab("GroundPiece", "Untagged", false);
		groundPiece.layer = GROUND_LAYER;
		GameObject upperGround = Prefab("UpperGround");
		upperGround.AddComponent<UpperGroundCheck>();
		GameObject cutter = Prefab("Cutter", "Untagged", false);
		// The cutter gets a body of its own, so a Collision2D with its collider reports the cutter
		// object itself.
		cutter.AddComponent<Rigidbody2D>();
		CutterController cutterController = cutter.AddComponent<CutterController>();
		cutterController.enemyBlastClip = new AudioClip();
		cutterController.playerBlastClip = new AudioClip();
		GameObject apple = Prefab("Apple", "Apple");
		FruitController appleController = apple.AddComponent<FruitController>();
		// Each fruit controller gets only the field for its own kind: appleGameObject on the
		// apple, bananaGameObject on the banana.
		appleController.appleGameObject = apple;
		appleController.sparktParticles = sparks;
		appleController.audioFruitCollecting = new AudioClip();
		GameObject banana = Prefab("Banana", "Banana");
		FruitController bananaController = banana.AddComponent<FruitController>();
		bananaController.bananaGameObject = banana;
		bananaController.sparktParticles = sparks;
		bananaController.audioFruitCollecting = new AudioClip();
		GameObject jumpPower = Prefab("JumpPower");
		DoubleJumpPowerController jumpPowerController = jumpPower.AddComponent<DoubleJumpPowerController>();
		jumpPowerController.jumpPowerClip = new AudioClip();
		jumpPowerController.particleAnimation = sparks;
		GameObject powerStar = Prefab("PowerStar");
		powerStar.AddComponent<PowerStarController>();

		// Generators, each on the timer this scene gives it
		Generator<Generador>("GroundGenerator", 2, 3).obj = new[] { groundPiece };
		// Each line sets a generator's time range, for example 2 to 3 for ground and 8 to 15 for
		// power stars.
		Generator<UpperGroundGenerator>("UpperGroundGenerator", 4, 9).obj = new[] { upperGround };
		Generator<EnemyGenerator>("EnemyGenerator", 3, 8).obj = new[] { cutter };
		Generator<FruitItemGenerator>("FruitGenerator", 2, 4).obj = new[] { apple, banana };
		Generator<GenerateDoubleJumpPower>("JumpPowerGenerator", 6, 12).jumpPowerObject = jumpPower;
		Generator<PowerstarGenerator>("PowerStarGenerator", 8, 15).obj = powerStar;
		DoubleJumpFruitGenenrator highFruit = Generator<DoubleJumpFruitGenenrator>("DoubleJumpFruitGenerator", 0.5f, 1);
		highFruit.obj = new[] { apple, banana };
		// This generator gets the shortest range, 0.5 to 1, and sits higher, at (25, 3, 0), unlike
		// the others at (20, 0, 0).
		highFruit.transform.position = new Vector3(25, 3, 0);

		// The runner: its collider sits four levels below it, its ground under its ground checker
		GameObject monkey = Obj("Monkey", null, "Player");
		// The collider is four levels deep, Monkey/Body/Torso/Chest/MonkeyCollider. Program.Touch
		// finds it by that name. Its attachedRigidbody walks up the parents to Monkey's
		// Rigidbody2D, so collisions report the Monkey object.
		monkey.AddComponent<Rigidbody2D>();
		monkey.AddComponent<Animator>();
		GameObject chest = Obj("Chest", Obj("Torso", Obj("Body", monkey)));
		Obj("MonkeyCollider", chest, "Player").AddComponent<Collider2D>();
		GameObject groundChecker = Obj("GroundChecker", monkey);
		// Ground is the runner's own ground-layer collider under its checker, with the checker
		// placed 0.6 below the origin.
		GameObject ground = Obj("Ground", groundChecker);
		ground.layer = GROUND_LAYER;
		ground.AddComponent<Collider2D>();
		groundChecker.transform.position = new Vector3(0, -0.6f, 0);
		follow.monkey = monkey.transform;

		MonkeyController runner = monkey.AddComponent<MonkeyController>();
		runner.groundChecker = groundChecker.transform;
		// 1 << 8 = 256, the mask for GROUND_LAYER alone.
		runner.groundLayer = 1 << GROUND_LAYER;
		runner.runningPointsLabel = Label("Score");
		runner.savedPowerStarLabel = Label("SavedStars");
		runner.userAvatar = Obj("UserAvatar");
		runner.userAvatar.AddComponent<Image>();
		runner.userScoreText = UiText("UserScore").gameObject;
		runner.swipeUp = Obj("SwipeUpHint", null, "Untagged", false);
		runner.swipeDown = Obj("SwipeDownHint", null, "Untagged", false);
		runner.doubleTap = Obj("DoubleTapHint", null, "Untagged", false);
		runner.demoCutter = Obj("DemoCutter");
		runner.starPowerStar = Obj("StarPowerStar");
		runner.dustAnimationObject = Obj("Dust");
		runner.jumpAudioClip = new AudioClip();
		runner.powerAudioClip = new AudioClip();
		// Pause starts active, while its menu starts inactive. The menu's Play, Home and Restart
		// buttons can only be found as active once the menu is shown.
		runner.pauseGameObject = Button("Pause", null, "Pause");
		runner.unPausedGameObject = Obj("PauseMenu", null, "Untagged", false);
		Button("Play", runner.unPausedGameObject, "Play");
		Button("Home", runner.unPausedGameObject, "Home");
		Button("Restart", runner.unPausedGameObject, "Restart");
		runner.resumeTimeObject = Obj("ResumeTime", null, "Untagged", false);
		runner.resumeText = runner.resumeTimeObject.AddComponent<TextMesh>();

		// Power bars
		GameObject starBar = Obj("StarProgressBar", null, "Untagged", false);
		// Both power bars start inactive, and each is handed to its own generator object.
		starBar.AddComponent<Slider>();
		starBar.AddComponent<ProgressBarController>();
		ProgressBarGenerator starBarGenerator = Obj("StarBarGenerator").AddComponent<ProgressBarGenerator>();
		starBarGenerator.progressBar = starBar;
		GameObject jumpBar = Obj("JumpSlider", null, "Untagged", false);
		jumpBar.AddComponent<Slider>();
		jumpBar.AddComponent<DoubleJumpSliderController>().positionObject = Obj("JumpSliderPosition");
		Obj("JumpBarGenerator").AddComponent<DoubleJumpSliderGenerator>().jumpProgressObject = jumpBar;

		// Game over: the camera with its three screens
		GameObject gameOverCamera = Obj("GameOverCamera", null, "Untagged", false);
		// The game-over camera and its three screens all start inactive; they are linked to
		// CameraGameOver further down.
		CameraGameOver cameraGameOver = gameOverCamera.AddComponent<CameraGameOver>();

		GameObject giftScreen = Obj("GiftScreen", gameOverCamera, "Untagged", false);
		GameObject giftBox = Button("GiftBox", giftScreen);
		GiftOpenController giftOpen = giftBox.AddComponent<GiftOpenController>();
		// The four gift prefabs carry the tags Coin, Banana, Apple and Diamond.
		giftOpen.objects = new[] { Prefab("CoinGift", "Coin"), Prefab("BananaGift", "Banana"), Prefab("AppleGift", "Apple"), Prefab("DiamondGift", "Diamond") };
		giftOpen.continueButton = Button("Continue", giftScreen, "Continue");
		giftOpen.continueButton.AddComponent<ContinueButtonController>();
		giftOpen.particles = sparks;
		giftOpen.giftObject = giftBox;
		giftOpen.incrementingText = Label("GiftAmount", giftScreen).gameObject;
		giftOpen.position = Obj("GiftPosition", giftScreen);
		giftOpen.giftRefrencePoint = Obj("GiftReferencePoint", giftScreen);
		giftOpen.lastPointsLabel = Label("GiftTotal", giftScreen).gameObject;
		giftOpen.giftAudioClip = new AudioClip();

		GameObject highScoreScreen = Obj("HighScoreScreen", gameOverCamera, "Untagged", false);
		HighScoreController highScore = highScoreScreen.AddComponent<HighScoreController>();
		highScore.highScore = Label("HighScoreValue", highScoreScreen).gameObject;
		// The high-score continue button starts inactive, unlike the gift screen's Continue
		// button.
		highScore.continueButton = Button("HighScoreContinue", highScoreScreen, "Untagged", false);
		highScore.continueButton.AddComponent<HighScoreContinue>();
		highScore.fbShareObject = Obj("ShareDialog", highScoreScreen, "Untagged", false);
		highScore.highScoreText = UiText("HighScoreText", highScoreScreen);

		GameObject gameOverScreen = Obj("GameOverScreen", gameOverCamera, "Untagged", false);
		GameOver gameOver = gameOverScreen.AddComponent<GameOver>();
		gameOver.appleLabel = Label("TotalApples", gameOverScreen);
		gameOver.bananaLabel = Label("TotalBananas", gameOverScreen);
		gameOver.lastGameAppleLabel = Label("RunApples", gameOverScreen);
		gameOver.lastGameBananaLabel = Label("RunBananas", gameOverScreen);
		gameOver.lastGameCoinsLabel = Label("RunScore", gameOverScreen);
		gameOver.highScoreLabel = Label("BestScore", gameOverScreen);
		gameOver.totalDiamondsLabel = Label("TotalDiamonds", gameOverScreen);
		gameOver.totalCoinsLabel = Label("TotalCoins", gameOverScreen);
		gameOver.fbLoginDialog = Obj("GameOverLogin", gameOverScreen, "Untagged", false);
		Button("PlayAgain", gameOverScreen).AddComponent<PlayButtonController>();
		Button("ShopIcon", gameOverScreen).AddComponent<ShopIconController>();

		cameraGameOver.gameOverWithGift = giftScreen;
		cameraGameOver.gameOverHighScore = highScoreScreen;
		cameraGameOver.gameOverWithoutGift = gameOverScreen;

		// Death, the save-me offer and the kill zone
		GameObject saveMe = Obj("SaveMe", null, "Untagged", false);
		// The save-me offer starts inactive. Its controller holds the runner, the ground prefabs
		// and three restart points: the player at the origin, ground at (0, -1, 0) and upper
		// ground at (5, 2, 0).
		GameObject saveMeSlider = Obj("SaveMeSlider", saveMe);
		saveMeSlider.AddComponent<Slider>();
		SaveMeController saveMeController = saveMeSlider.AddComponent<SaveMeController>();
		saveMeController.diamondText = UiText("SaveMePrice", saveMe);
		saveMeController.diamondLeftText = UiText("DiamondsLeft", saveMe);
		saveMeController.player = monkey;
		saveMeController.cameraGameOver = gameOverCamera;
		saveMeController.groundObject = groundPiece;
		saveMeController.upperGroundObject = upperGround;
		saveMeController.positionOfPlayer = Obj("PlayerStart");
		saveMeController.positionOfGround = Obj("GroundStart");
		saveMeController.positionOfGround.transform.position = new Vector3(0, -1, 0);
		saveMeController.postionOfUpperGround = Obj("UpperGroundStart");
		saveMeController.postionOfUpperGround.transform.position = new Vector3(5, 2, 0);

		// The explosion, the kill zone and the save-me controller all point at the same game-over
		// camera and save-me objects.
		PlayerDiedAnimation explosion = Obj("Explosion").AddComponent<PlayerDiedAnimation>();
		explosion.gameObject.AddComponent<Animator>();
		explosion.cameraGameOver = gameOverCamera;
		explosion.saveMeObject = saveMe;

		GameObject killZone = Obj("KillZone");
		// The kill zone is a trigger far below the run, at y -20.
		killZone.transform.position = new Vector3(0, -20, 0);
		killZone.AddComponent<Collider2D>().isTrigger = true;
		Destroy destroy = killZone.AddComponent<Destroy>();
		destroy.playerFallClip = new AudioClip();
		destroy.gameOverCamera = gameOverCamera;
		destroy.saveMeObject = saveMe;

		// The gift: clones itself when a run passes 100 points
		GameObject gift = Obj("Gift");
		// The gift waits as a trigger at x 30. Its own object is also assigned to GiftController's
		// gameObject field.
		gift.transform.position = new Vector3(30, 0, 0);
		gift.AddComponent<Collider2D>().isTrigger = true;
		gift.AddComponent<GiftGenerator>();
		GiftController giftController = gift.AddComponent<GiftController>();
		giftController.gameObject = gift;
		giftController.giftAudioClip = new AudioClip();
		giftController.particleAnimation = sparks;
		Obj("ParticlesGenerator").AddComponent<ParticlesGenerator>().particleObject = sparks;
	}
}
