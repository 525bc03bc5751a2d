/*
 * Builds the game's whole object tree in code, links the scripts to one another and then calls
 * Engine.Begin. Load resets the engine and the UoToX state first. It then creates every object
 * through small helpers that stack components: Make gives a bare object, Label adds a GUIText,
 * Image adds a GUITexture, and Button puts a GUIItem on an image. Next it assigns the cross
 * references between scripts and deactivates the screens that open later; Engine.Begin is the last
 * call. The names given here are the ones Commands reaches with tap and prints with show, and the
 * QuestionBlock prefab carries the QuestionScript and TextMesh that Commands.Rows and Show read.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Lays out the scene as the Unity scene held it: the objects the scripts use, named as they find
/// or compare them, with their components, the inspector's field values and their starting states.
/// It holds no game rules.
/// </summary>
public static class Scene
{
	public static void Load(string dataPath)
	{
		// The data folder chosen in Program reaches Engine.Reset before a single object below is
		// created.
		Engine.Reset(dataPath);
		UoToX.Reset();

		GameObject camera = Make("Main Camera", null);
		// Camera.main finds the camera by this tag, and Commands.Drag turns tile positions into
		// screen points through Camera.main, so without the tag a drag would have no camera to
		// use.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		Camera mainCamera = camera.AddComponent<Camera>();
		mainCamera.orthographic = true;
		// An orthographic size of 3.2 makes the view 6.4 world units tall, running from y = -3.2
		// to y = 3.2 because the camera sits at x = 0, y = 0.
		mainCamera.orthographicSize = 3.2f;

		GameObject gamePlay = Make("GamePlayManager", null);
		GamePlayManagerScript gamePlayScript = gamePlay.AddComponent<GamePlayManagerScript>();
		TouchHandler touchHandler = gamePlay.AddComponent<TouchHandler>();
		// The manager, the touch handler and the level clock share the GamePlayManager object; the
		// clock is later handed to the level popup as _timerScript.
		PuzzleTimer timer = gamePlay.AddComponent<PuzzleTimer>();

		GameObject xmlManagerObj = Make("XMLDataManager", null);
		XMLDataManager xmlManager = xmlManagerObj.AddComponent<XMLDataManager>();
		GameObject xmlReaderObj = Make("XmlReader", null);
		writingXmlReader xmlReader = xmlReaderObj.AddComponent<writingXmlReader>();

		GameObject soundEffect = Make("PlaySoundEffect", null);
		soundEffect.AddComponent<AudioSource>();
		// Clip order matters to anything that indexes the array: index 0 is the clip named tap and
		// index 1 the one named wand.
		soundEffect.AddComponent<PlaySoundEffectScr>().m_arrAudioclip = new AudioClip[] { new AudioClip("tap"), new AudioClip("wand") };

		GameObject bgSound = Make("BgSound", null);
		bgSound.AddComponent<AudioSource>();
		// Five tracks, one for each of the five sound buttons built under Settings below.
		bgSound.AddComponent<settingpagebgsound>().m_arrbackground = new AudioClip[] {
			new AudioClip("track1"), new AudioClip("track2"), new AudioClip("track3"), new AudioClip("track4"), new AudioClip("track5") };

		// The timer label is a root object rather than a child of the play area, and it is among
		// the objects switched off at the end.
		GameObject timerText = Label("PlayAreaTimerText", null, string.Empty);

		// Menu
		GameObject menu = Make("Menu", null);
		MenuScript menuScript = menu.AddComponent<MenuScript>();
		// The GUIItem is added here, but it stays unowned until some manager calls
		// GUIItemsManager.Init and claims the GUIItems beneath its own object.
		Button("StartBtn", menu);
		Button("RestartBtn", menu);
		Button("SettingsBtn", menu);
		GameObject removeAdsBtn = Button("RemoveAdsBtn", menu);
		Button("coinBase", menu);
		GameObject coin = Make("coin", menu);
		// Shrinks the coin to 0.07 of its size in x and y; the animated coin prefab below uses
		// 0.05.
		coin.transform.localScale = new Vector3(0.07f, 0.07f, 1.0f);
		coinRotate coinRotateScript = coin.AddComponent<coinRotate>();
		GameObject totalCoinCount = Label("TotalCoinCount", menu, string.Empty);

		GameObject starCamera = Make("StarParticleEffectCamera", null);
		starCamera.AddComponent<Camera>();
		// The particles are a child of the star camera, so switching the camera off at the end
		// hides them as well.
		Make("starParticles", starCamera).AddComponent<ParticleSystem>();

		// Play area, with the strips that slide in behind the rows
		GameObject playArea = Make("PlayArea", null);
		playAreaPFbScript playAreaScript = playArea.AddComponent<playAreaPFbScript>();
		GameObject levelText = Label("LevelText", playArea, string.Empty);
		GameObject levelNumText = Label("LevelNumText", playArea, string.Empty);
		GameObject puzzleText = Label("PuzzleText", playArea, "Puzzle");
		GameObject timeText = Label("TimeText", playArea, "Time");
		GameObject puzzleNoText = Label("PuzzleNoText", playArea, string.Empty);
		GameObject playCoinText = Label("CoinCountText", playArea, string.Empty);
		GameObject playAreaImage = Make("PlayAreaImage", playArea);
		playAreaImage.AddComponent<MeshRenderer>();
		Button("backBtn", playArea);
		Button("coinAddBtn", playArea);
		Button("shopBtn", playArea);
		GameObject strips = Make("Strips", playArea);
		stripAnimationManager stripScript = strips.AddComponent<stripAnimationManager>();
		// Local positions alternate between x = 5.0 and x = -5.5 and step down by 0.5, from y =
		// -0.87 to y = -2.37. A z of 1.0 puts them farther from the camera at z = -10 than objects
		// at z = 0.
		stripScript.stripObj_1 = Strip("Strip1", strips, 5.0f, -0.87f);
		stripScript.stripObj_2 = Strip("Strip2", strips, -5.5f, -1.37f);
		stripScript.stripObj_3 = Strip("Strip3", strips, 5.0f, -1.87f);
		stripScript.stripObj_4 = Strip("Strip4", strips, -5.5f, -2.37f);

		// Power-ups
		GameObject powerUpMenu = Make("PowerUpMenu", null);
		PowerUpManager powerUpScript = powerUpMenu.AddComponent<PowerUpManager>();
		// Each power-up button gets its count label as a child of the button itself.
		GameObject revealButton = PowerUpButton("RevealButton", "RevealCount", powerUpMenu);
		GameObject skipButton = PowerUpButton("SkipButton", "SkipCount", powerUpMenu);
		GameObject revealHalfButton = PowerUpButton("RevealHalfWordButton", "RevealHalfWordCount", powerUpMenu);

		GameObject magicWand = Make("MagicWand", null);
		MagicWandAnimationHandler magicWandScript = magicWand.AddComponent<MagicWandAnimationHandler>();
		// The wand parts are children of MagicWand, so deactivating MagicWand at the end hides
		// them too.
		magicWandScript.Wand = Make("Wand", magicWand);
		magicWandScript.WandParticles = Make("WandParticles", magicWand);
		magicWandScript.WandParticles.AddComponent<ParticleSystem>();
		magicWandScript.MagicTrial = Make("MagicTrial", magicWand);

		// Puzzle popup
		GameObject puzzlePopUp = Make("PuzzleCompletePopUp", null);
		puzzleCompleteScreenScript puzzleScript = puzzlePopUp.AddComponent<puzzleCompleteScreenScript>();
		puzzleScript.cointext = Label("PuzzleCoinText", puzzlePopUp, string.Empty);
		puzzleScript.levlenumbertext = Label("PuzzleCompletedText", puzzlePopUp, string.Empty);
		// Array order is Word1 to Word4.
		puzzleScript.m_ArrText = new GameObject[] {
			Label("Word1", puzzlePopUp, string.Empty), Label("Word2", puzzlePopUp, string.Empty),
			Label("Word3", puzzlePopUp, string.Empty), Label("Word4", puzzlePopUp, string.Empty) };
		puzzleScript.TotalCoinCount = Label("PuzzleTotalCoins", puzzlePopUp, string.Empty);
		Button("continueBtn", puzzlePopUp);
		// This fbShareBtn and the level popup's share a name, as do the two continueBtn objects.
		// The tap command uses GameObject.Find, which skips inactive objects, so a tap reaches the
		// one in whichever popup is open.
		puzzleScript.fbShareButton = Button("fbShareBtn", puzzlePopUp);
		puzCompleteCoinAnimHandler coinAnimHandler = puzzlePopUp.AddComponent<puzCompleteCoinAnimHandler>();

		// Level popup
		GameObject levelPopUp = Make("LevelCompletePopUp", null);
		levelCompleteScreenScript levelScript = levelPopUp.AddComponent<levelCompleteScreenScript>();
		levelScript.AskToLogInScript = Label("AskToLogIn", levelPopUp, string.Empty);
		levelScript.levelCompTxt = Label("LevelCompText", levelPopUp, string.Empty);
		levelScript.levelNumberTxt = Label("LevelNumberTxt", levelPopUp, string.Empty);
		levelScript.BestTimeTxt = Label("BestTimeTxt", levelPopUp, string.Empty);
		levelScript.TimeTxt = Label("TimeTxt", levelPopUp, string.Empty);
		levelScript.TotalCoinTxt = Label("TotalCoinTxt", levelPopUp, "Total Coins");
		levelScript.CoinCountTxt = Label("CoinCountTxt", levelPopUp, string.Empty);
		// Both fields point at the same label, so text written through either one appears in a
		// single place.
		levelScript._CoinCountText = levelScript.CoinCountTxt;
		levelScript.RandomPowerUp = Make("RandomPowerUp", levelPopUp);
		levelScript.RandomPowerUp.AddComponent<GUITexture>();
		levelScript.RandomPowerUpCount = Label("RandomPowerUpCount", levelPopUp, string.Empty);
		levelScript.fbShareButton = Button("fbShareBtn", levelPopUp);
		levelScript.ContinueBtn = Button("continueBtn", levelPopUp);
		levelScript.RestartBtn = Button("ReplayButton", levelPopUp);
		levelScript.MenuBtn = Button("MenuButton", levelPopUp);
		levelScript.GPGSBtn = Button("GPGSLoginBtn", levelPopUp);
		// Five leaderboard slots, matching the five entries PuzzleTimer.OnScoreSent fills. The
		// arrays are written by index here, not created, so each must already hold at least five
		// elements.
		for(int i = 0; i < 5; i++)
		{
			levelScript.plyrNameLst[i] = Label("PlayerName" + (i + 1), levelPopUp, string.Empty);
			// The rank labels start with their own number as text, "1" up to "5".
			levelScript.RankNumTxt[i] = Label("Rank" + (i + 1), levelPopUp, string.Empty + (i + 1));
			levelScript.photoObj[i] = Make("Photo" + (i + 1), levelPopUp);
			levelScript.photoObj[i].AddComponent<MeshRenderer>();
			levelScript.frameObj[i] = Make("Frame" + (i + 1), levelPopUp);
			levelScript.CirclephotoObj[i] = Make("CirclePhoto" + (i + 1), levelPopUp);
			// Each slot gets a 1 by 1 RGB24 texture without mipmaps as its placeholder avatar.
			levelScript.defaultAvatar[i] = new Texture2D(1, 1, TextureFormat.RGB24, false);
		}

		// Settings, holding the sound-track buttons' own manager
		GameObject settings = Make("Settings", null);
		SettingsMenuManager settingsScript = settings.AddComponent<SettingsMenuManager>();
		settingsScript.pushNotificationBtn = Button("pushNotification", settings);
		settingsScript.pushNotificationBtnText = Label("pushNotificationText", settings, string.Empty);
		settingsScript.SoundOnOffBtn = Button("SoundonOff", settings);
		settingsScript.SoundOnOffBtnText = Label("SoundonOffText", settings, string.Empty);
		settingsScript.m_arrButtontexture = new Texture2D[] { new Texture2D(1, 1, TextureFormat.RGB24, false), new Texture2D(1, 1, TextureFormat.RGB24, false) };
		// Index 0 of each pair is the login button and index 1 the logout button.
		settingsScript.GPSButtonsArray = new GameObject[] { Button("GooglePlayLogin", settings), Button("GooglePlayLogout", settings) };
		settingsScript.FBButtonsArray = new GameObject[] { Button("FaceBookLogin", settings), Button("FaceBookLogout", settings) };
		// Only the second pair's logout button starts hidden; both buttons of the first pair stay
		// active.
		settingsScript.FBButtonsArray[1].SetActive(false);
		settingsScript.Fb_UserName = Label("FbUserName", settings, string.Empty);
		Button("BackBtn", settings);
		GameObject soundButtons = Make("SoundButtons", settings);
		soundmanager soundScript = soundButtons.AddComponent<soundmanager>();
		// Both arrays are created here with five elements, matching the five background tracks.
		soundScript.m_arrayoffbutton = new GameObject[5];
		soundScript.m_arrayonbutton = new GameObject[5];
		for(int i = 0; i < 5; i++)
		{
			// The off buttons are named Button1_off to Button5_off and the on buttons sound1 to
			// sound5. Every on button starts inactive, so each track first shows its off state.
			soundScript.m_arrayoffbutton[i] = Button("Button" + (i + 1) + "_off", soundButtons);
			soundScript.m_arrayonbutton[i] = Button("sound" + (i + 1), soundButtons);
			soundScript.m_arrayonbutton[i].SetActive(false);
		}
		// The sound manager knows both its parent screen and the BgSound object whose AudioSource
		// show reports.
		settingsScript.SoundButtons = soundButtons;
		soundScript.settingparentobject = settings;
		soundScript.Bgsoundmanager = bgSound;

		// Purchase screen: a tab for each power-up and five amounts
		GameObject purchase = Make("PurchaseScreen", null);
		PurchaseScreenManager purchaseScript = purchase.AddComponent<PurchaseScreenManager>();
		purchaseScript._purchaseTypeImg_1 = Image("PurchaseImg1", purchase);
		purchaseScript._purchaseTypeImg_2 = Image("PurchaseImg2", purchase);
		purchaseScript._purchaseTypeImg_3 = Image("PurchaseImg3", purchase);
		purchaseScript._purchaseTypeImg_4 = Image("PurchaseImg4", purchase);
		purchaseScript._purchaseTypeImg_5 = Image("PurchaseImg5", purchase);
		// Tab order: PowerUp1 is Skip, PowerUp2 is Reveal and PowerUp3 is Wand. Each text label is
		// a child of its own tab.
		string[] tabNames = { "Skip", "Reveal", "Wand" };
		for(int i = 0; i < 3; i++)
		{
			purchaseScript.activeBtn[i] = Image("PowerUp" + (i + 1) + "On", purchase);
			purchaseScript.activeBtnTxt[i] = Label("PowerUp" + (i + 1) + "OnText", purchaseScript.activeBtn[i], tabNames[i]);
			purchaseScript.inactiveBtn[i] = Button("PowerUp" + (i + 1) + "Off", purchase);
			purchaseScript.inactiveBtnTxt[i] = Label("PowerUp" + (i + 1) + "OffText", purchaseScript.inactiveBtn[i], tabNames[i]);
		}
		for(int i = 0; i < 5; i++)
		{
			// 2 * i + 2 gives plus_2, plus_4, plus_6, plus_8 and plus_10; for example, i = 3 gives
			// plus_8, whose count label is plus_8_Count.
			GameObject amountButton = Button("plus_" + (2 * i + 2), purchase);
			purchaseScript.CountForBtns_Array[i] = Label("plus_" + (2 * i + 2) + "_Count", amountButton, string.Empty);
		}
		purchaseScript._CoinCountText = Label("PurchaseCoinCount", purchase, string.Empty);
		// CancelBtn here and the coin shop's cancelBtn differ only in letter case, as do the
		// settings BackBtn and the play area's backBtn; tap must be given the exact name.
		Button("CancelBtn", purchase);

		// Coin shop
		GameObject coinShop = Make("CoinShop", null);
		coinPurchaseScrnScript coinShopScript = coinShop.AddComponent<coinPurchaseScrnScript>();
		coinShopScript._CoinCountText = Label("ShopCoinCount", coinShop, string.Empty);
		coinShopScript._BuyCoinText = Label("BuyCoinText", coinShop, "Buy Coins");
		// One button for each coin amount, named by that amount.
		foreach(string coins in new string[] { "200Coin", "700Coin", "1200Coin", "2600Coin", "6000Coin" })
		{
			Button(coins, coinShop);
		}
		Button("cancelBtn", coinShop);

		// Prefabs, outside the scene
		GameObject questionBlock = Make("QuestionBlock", null);
		questionBlock.transform.localScale = new Vector3(1.0f, 1.2f, 1.0f);
		questionBlock.AddComponent<MeshRenderer>();
		// With the y scale of 1.2, the box covers 0.33 by 0.396 world units.
		questionBlock.AddComponent<BoxCollider>().size = new Vector3(0.33f, 0.33f, 0.2f);
		QuestionScript questionScript = questionBlock.AddComponent<QuestionScript>();
		GameObject letter = Make("Text", questionBlock);
		letter.AddComponent<MeshRenderer>();
		// The letter lives on the child named Text; show prints this TextMesh's text for each
		// tile.
		questionScript._3DText = letter.AddComponent<TextMesh>();
		Engine.MakePrefab(questionBlock);

		GameObject animatedCoin = Make("AnimatedCoin", null);
		animatedCoin.transform.localScale = new Vector3(0.05f, 0.05f, 1.0f);
		animatedCoin.AddComponent<MeshRenderer>();
		coinAnimationScript animatedCoinScript = animatedCoin.AddComponent<coinAnimationScript>();
		// The prefab keeps references to scripts in the scene, so every copy made from it points
		// back at the same coin and coin handler.
		animatedCoinScript._coinRotateScript = coinRotateScript;
		animatedCoinScript._puzCompleteCoinAnimHandlerScrpt = coinAnimHandler;
		Engine.MakePrefab(animatedCoin);

		GameObject xmlData = Make("XMLData", null);
		XMLDataScript xmlDataScript = xmlData.AddComponent<XMLDataScript>();
		Engine.MakePrefab(xmlData);

		// The inspector's references between them
		gamePlayScript.QuestionBlock = questionBlock;
		gamePlayScript.mLevelCompletePopUp = levelPopUp;
		gamePlayScript.mPuzzleCompletePopUp = puzzlePopUp;
		gamePlayScript.PowerUpScript = powerUpScript;
		gamePlayScript._playAreaPFScript = playAreaScript;
		gamePlayScript._XMLDataManager = xmlManager;
		gamePlayScript._stripAnimScript = stripScript;
		gamePlayScript.PlaySoundEffect = soundEffect;
		gamePlayScript.MagicWandObj = magicWand;
		gamePlayScript.MagicWandScript = magicWandScript;
		touchHandler._ReleativeCam = mainCamera;
		touchHandler.PlaySoundEffect = soundEffect;
		timer.PlayAreaTimerText = timerText;

		xmlManager.m_GamePlayManagerScript = gamePlayScript;
		xmlManager.Xmlhandler = xmlReaderObj;
		xmlManager._XMLDataScript = xmlDataScript;
		xmlReader.GamePlayManager = gamePlay;
		// Each reader array holds one asset, read from disk right now.
		xmlReader._arrLevelData = new TextAsset[] { Data("LevelData.xml") };
		xmlReader._arrLevelconditiondata = new TextAsset[] { Data("LevelConditions.xml") };

		menuScript.MenuObj = menu;
		menuScript.RemoveAdsBtn = removeAdsBtn;
		menuScript.TotalCoinCount = totalCoinCount;
		menuScript.PlayAreaTimerText = timerText;
		menuScript.PlayAreaPrefab = playArea;
		menuScript.PowerUpMenu = powerUpMenu;
		menuScript.SettingsUI = settings;
		menuScript._gamePlayScript = gamePlayScript;
		menuScript._stripAnimScript = stripScript;
		menuScript._coinRotateScript = coinRotateScript;
		menuScript.PlaySoundEffect = soundEffect;
		menuScript.StarParticleEffectCamera = starCamera;
		// The menu and the coin script point at each other, so both assignments are needed.
		coinRotateScript._menuScript = menuScript;
		coinRotateScript.AnimatedCoinPrefab = animatedCoin;

		playAreaScript._levelText = levelText;
		playAreaScript._levelNumText = levelNumText;
		playAreaScript._PuzzleText = puzzleText;
		playAreaScript._TimeText = timeText;
		playAreaScript._PuzzleNoText = puzzleNoText;
		playAreaScript._CoinCountText = playCoinText;
		playAreaScript._AddCoinsScreen = coinShop;
		playAreaScript._purchaseScreen = purchase;
		playAreaScript._PlayAreaImage = playAreaImage;
		playAreaScript._MenuScreen = menu;
		playAreaScript._PlayAreaTimerText = timerText;
		playAreaScript._PlayAreaPrefab = playArea;
		playAreaScript._PowerUpMenu = powerUpMenu;
		playAreaScript._gamePlayScript = gamePlayScript;
		playAreaScript.PlaySoundEffect = soundEffect;
		stripScript._gamePlayManagerScript = gamePlayScript;

		powerUpScript.mGamePlayScript = gamePlayScript;
		// The power-up manager gets the purchase screen's GameObject, not its
		// PurchaseScreenManager script.
		powerUpScript.mPurchaseScreenManager = purchase;
		powerUpScript._gamePlayManagerScript = gamePlayScript;
		powerUpScript._stripAnimScript = stripScript;
		powerUpScript.PlaySoundEffect = soundEffect;
		powerUpScript.RevealButton = revealButton;
		powerUpScript.SkipButton = skipButton;
		powerUpScript.RevealHalfButton = revealHalfButton;
		magicWandScript.GamePlayScript = gamePlayScript;

		puzzleScript.PuzzleCompletePopUp = puzzlePopUp;
		puzzleScript._gamePlayManagerScript = gamePlayScript;
		puzzleScript._stripAnimScript = stripScript;
		puzzleScript.PlaySoundEffect = soundEffect;
		coinAnimHandler._gamePlayManager = gamePlayScript;
		coinAnimHandler.AnimatedCoinPrefab = animatedCoin;

		levelScript._timerScript = timer;
		levelScript.PlaySoundEffect = soundEffect;
		levelScript._MenuScreen = menu;
		levelScript._PlayAreaPrefab = playArea;
		levelScript.PlayAreaTimerText = timerText;
		levelScript._PowerUpScript = powerUpScript;
		levelScript.PuzzleCompletePopUp = puzzlePopUp;
		levelScript._gamePlayManagerScript = gamePlayScript;
		levelScript._stripAnimScript = stripScript;

		settingsScript._gamePlayScript = gamePlayScript;
		settingsScript._menuScript = menuScript;
		settingsScript.PlaySoundEffect = soundEffect;

		// The purchase script's _PurchaseScreenManager field is the object the script itself sits
		// on.
		purchaseScript._PurchaseScreenManager = purchase;
		purchaseScript._CoinShopPage = coinShop;
		purchaseScript._gamePlayManagerScript = gamePlayScript;
		purchaseScript._PowerUpManager = powerUpScript;
		purchaseScript.PlaySoundEffect = soundEffect;

		coinShopScript._PurchaseScreenManager = purchase;
		coinShopScript._gamePlayManagerScript = gamePlayScript;
		coinShopScript.PlaySoundEffect = soundEffect;

		// What a script opens with SetActive(true) starts closed.
		foreach(GameObject closed in new GameObject[] { timerText, starCamera, playArea, powerUpMenu, magicWand, puzzlePopUp, levelPopUp, settings, purchase, coinShop })
		{
			// Deactivation comes after every reference is set, so scripts on closed objects keep
			// their links while inactive.
			closed.SetActive(false);
		}
		// Begin runs only once the tree is fully built, linked and partly switched off.
		Engine.Begin();
	}

	private static GameObject Make(string name, GameObject parent)
	{
		// The new object starts at the root; it moves under another transform only when a parent
		// is given.
		GameObject gameObject = new GameObject(name);
		if(parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		return gameObject;
	}

	private static GameObject Label(string name, GameObject parent, string text)
	{
		GameObject gameObject = Make(name, parent);
		gameObject.AddComponent<GUIText>().text = text;
		return gameObject;
	}

	private static GameObject Image(string name, GameObject parent)
	{
		GameObject gameObject = Make(name, parent);
		gameObject.AddComponent<GUITexture>();
		return gameObject;
	}

	private static GameObject Button(string name, GameObject parent)
	{
		// A button is an image plus a GUIItem, so show lists it among the buttons and
		// GUIItemsManager.Init can claim it.
		GameObject gameObject = Image(name, parent);
		gameObject.AddComponent<GUIItem>();
		return gameObject;
	}

	private static GameObject PowerUpButton(string name, string countName, GameObject parent)
	{
		GameObject gameObject = Button(name, parent);
		// .guiText returns the count label's GUIText component, which the button script keeps for
		// writing its count.
		gameObject.AddComponent<PowerUpButtonScript>()._CountText = Label(countName, gameObject, string.Empty).guiText;
		return gameObject;
	}

	private static GameObject Strip(string name, GameObject parent, float x, float y)
	{
		GameObject gameObject = Make(name, parent);
		gameObject.AddComponent<MeshRenderer>();
		// The position is local, so it is measured from the Strips object.
		gameObject.transform.localPosition = new Vector3(x, y, 1.0f);
		return gameObject;
	}

	private static TextAsset Data(string fileName)
	{
		// File.ReadAllText throws if the file is missing under Engine.ResourcesPath, and Load then
		// stops before Engine.Begin.
		return new TextAsset(File.ReadAllText(Path.Combine(Engine.ResourcesPath, fileName)));
	}
}
