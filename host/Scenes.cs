// The scenes and prefabs, built in code as the engine would load them from its scene files: the
// objects that the scripts find or are given, their fields set as a scene sets them, and the level
// data in its plainest form.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every builder below creates a fresh object graph for one scene, and the engine runs it when that
/// scene name is loaded. The two constants size the arrays that the scripts index by level and by
/// car.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Level count: it sizes both the level card array in LevelSelection and LevelManager's level
    /// data array in GameTheme1. It also sets the highest number passed to Level, so levels run 1
    /// to 25.
    /// </summary>
    public const int LevelCount = 25;
    /// <summary>
    /// Car prices: one entry per car, indexed from 0, so car 1 costs 0 and car 4 costs 8000. Its
    /// length also sets how many car prefabs, showroom cars and trailer slots are built.
    /// </summary>
    public static readonly int[] CarPrices = { 0, 1500, 4000, 8000 };

    /// <summary>
    /// Host.Start calls this after Engine.Reset and before loading MenuScene, so every scene name
    /// resolves by the time the first load happens.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("MenuScene", MenuScene);
        Engine.RegisterScene("LoadScene", LoadScene);
        Engine.RegisterScene("CarSelection", CarSelection);
        Engine.RegisterScene("LevelSelection", LevelSelection);
        Engine.RegisterScene("Game_Theme_1", GameTheme1);
        // The loop runs from 1 to CarPrices.Length inclusive, which gives PlayerCar_1 to
        // PlayerCar_4. This matches CameraHandler.CarSelected, which also numbers cars from 1.
        for (int i = 1; i <= CarPrices.Length; i++)
        {
            // The name is declared inside the loop, so each lambda captures its own copy. If the
            // lambda captured i instead, every prefab would see the loop's final value of 5.
            string name = "PlayerCar_" + i;
            // A factory is registered rather than an object, so each request for the prefab builds
            // a new car.
            Engine.RegisterPrefab(name, () => PlayerCar(name));
        }
    }

    // ---- helpers ----

    static GameObject Obj(string name, Transform parent = null, float x = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        // The position is set after parenting, so x and z are relative to the parent. The y value
        // is always 0.
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    static GameObject UI(string name, Transform parent, bool active = true)
    {
        // A RectTransform is given so that UI code can cast the transform, as Slide does. Passing
        // active as false builds a panel that stays hidden until a script shows it.
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static GameObject Btn(string name, Transform parent)
    {
        // Buttons get no click wiring here; Host.Tap calls the scripts' public methods directly by
        // reflection.
        GameObject go = UI(name, parent);
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        return go;
    }

    static Image Img(string name, Transform parent, float fill = 1f)
    {
        Image image = UI(name, parent).AddComponent<Image>();
        // The fill defaults to full. The title images and the load progress bar pass 0 so that
        // they start empty.
        image.fillAmount = fill;
        return image;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = UI(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static SlideUI Slide(string name, Transform parent, float x, float y)
    {
        GameObject go = UI(name, parent);
        ((RectTransform)go.transform).anchoredPosition = new Vector2(x, y);
        return go.AddComponent<SlideUI>();
    }

    static GameObject Trigger(string name, Transform parent, float x, float z, string tag = "Untagged", float size = 4f)
    {
        GameObject go = Obj(name, parent, x, z);
        go.tag = tag;
        // A trigger lets the car drive through and still raise OnTriggerEnter.
        // CollisionTriggerHandler and SavePointHandler tell the triggers apart only by the tags
        // "Parking" and "SavePoint".
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // The box is a cube, size units on each side, 4 by default.
        box.size = new Vector3(size, size, size);
        return go;
    }

    /// <summary>
    /// The canvas has no parent, so each scene builds its own.
    /// </summary>
    static Transform Canvas() { return UI("Canvas", null).transform; }

    /// <summary>
    /// Every scene except LoadScene calls this, so each of those scenes has its own SoundManager,
    /// with each AudioSource on a child object, plus one UIInputHandler.
    /// </summary>
    static void Common()
    {
        SoundManager sound = Obj("SoundManager").AddComponent<SoundManager>();
        Transform t = sound.transform;
        sound.audio_menu = Obj("MenuMusic", t).AddComponent<AudioSource>();
        sound.audio_btn = Obj("ButtonSound", t).AddComponent<AudioSource>();
        sound.audio_levelSelection = Obj("LevelSelectionMusic", t).AddComponent<AudioSource>();
        sound.audio_carSelection = Obj("CarSelectionMusic", t).AddComponent<AudioSource>();
        sound.audio_levelFail = Obj("LevelFailSound", t).AddComponent<AudioSource>();
        sound.audio_levelWin = Obj("LevelWinSound", t).AddComponent<AudioSource>();
        sound.audio_inGame = Obj("InGameMusic", t).AddComponent<AudioSource>();
        sound.audio_nextCarClick = Obj("NextCarClick", t).AddComponent<AudioSource>();
        sound.audio_pregameFail = Obj("PreGameFailSound", t).AddComponent<AudioSource>();
        sound.audio_nextLevelSet = Obj("NextLevelSetClick", t).AddComponent<AudioSource>();
        Obj("UIInputHandler").AddComponent<UIInputHandler>();
    }

    // ---- scenes ----

    static void MenuScene()
    {
        Common();
        Transform canvas = Canvas();

        TitleAnimationHandler title = UI("Title", canvas).AddComponent<TitleAnimationHandler>();
        // All three title parts start at fill 0.
        title.mg_reverse = Img("TitleReverse", title.transform, 0f).gameObject;
        title.mg_RP = Img("TitleRP", title.transform, 0f).gameObject;
        title.mg_parking = Img("TitleParking", title.transform, 0f).gameObject;

        // MenuUI starts inactive. MenuManager reaches it through the MenuPopUpEffects reference
        // set at the end of this method.
        GameObject menuUI = UI("MenuUI", canvas, false);
        MenuPopUpEffects popUps = menuUI.AddComponent<MenuPopUpEffects>();
        popUps.title = new[] { Img("TitleImage", menuUI.transform) };
        string[] buttons = { "RateUsBtn", "MoreGamesBtn", "Video200Btn", "StoreBtn", "PlayBtn" };
        // Array.ConvertAll keeps the order of the names, so MenuButtons[4] is PlayBtn.
        popUps.MenuButtons = Array.ConvertAll(buttons, b => Btn(b, menuUI.transform));
        // PingPong's Update runs only while the component is enabled, so the Play button stays at
        // its set scale until something enables the pulse.
        popUps.MenuButtons[4].AddComponent<PingPong>().enabled = false;

        MenuButtonSlideHandler slides = UI("SideButtons", canvas).AddComponent<MenuButtonSlideHandler>();
        slides.mf_animationTime = 0.5f;
        // All three side buttons start at (-2000, 121). Their targets differ only in y: 121, 0 and
        // -121.
        slides.script_moreGames = Slide("MoreGamesSideBtn", slides.transform, -2000f, 121f);
        slides.script_store = Slide("StoreSideBtn", slides.transform, -2000f, 121f);
        slides.script_settings = Slide("SettingsSideBtn", slides.transform, -2000f, 121f);
        slides.mv_mgPosi = new Vector2(-500f, 121f);
        slides.mv_storePosi = new Vector2(-500f, 0f);
        slides.mv_stsPosi = new Vector2(-500f, -121f);

        Obj("MenuManager").AddComponent<MenuManager>().script_menuUI = popUps;
    }

    static void LoadScene()
    {
        Transform canvas = Canvas();
        LoadingPage page = Obj("LoadingPage").AddComponent<LoadingPage>();
        page._progressBar = Img("ProgressBar", canvas, 0f);
        page._LoadingText = Label("LoadingText", canvas, "");
        // A zero-length array gives LoadingPage no foot images to work through.
        page._FootArray = new Image[0];
    }

    static void CarSelection()
    {
        Common();
        GameObject[] cars = new GameObject[CarPrices.Length];
        // Car i sits at x = 10i, so car 4 is at x = 30. CameraHandler.MoveToCar moves only along x
        // to the chosen car.
        for (int i = 0; i < cars.Length; i++) cars[i] = Obj("ShowroomCar_" + (i + 1), null, i * 10f);
        Obj("ShowroomCamera").AddComponent<CameraHandler>().mg_cars = cars;
        // The same array object is assigned, so BuyVehicle reads the prices declared at the top of
        // this class.
        Obj("CarSelectionUI").AddComponent<CarSelectionUIHandler>().mi_carPrices = CarPrices;
    }

    static void LevelSelection()
    {
        Common();
        Transform canvas = Canvas();
        Obj("SwipeControl").AddComponent<SwipeControl>();
        // This one Text is handed to both LevelSelectionManager and LevelSelectionNew, so either
        // script's coin update shows in the same label.
        Text coins = Label("Coins", canvas, "0");

        LevelSelectionManager manager = Obj("LevelSelectionManager").AddComponent<LevelSelectionManager>();
        // Each Slide call sets a start position, and the mv_ or Pos fields below set the matching
        // destination. For example, the back button starts at (-2000, 0) and has (-500, 300) as
        // its target.
        manager.script_panel = Slide("Panel", canvas, 0f, 1000f);
        manager.script_back = Slide("BackBtn", canvas, -2000f, 0f);
        manager.script_watchVideo = Slide("WatchVideoBtn", canvas, -2000f, 0f);
        manager.script_storeBtn = Slide("StoreBtn", canvas, 2000f, 0f);
        manager.script_UnlockLevels = Slide("UnlockLevelsBtn", canvas, 2000f, 0f);
        manager.script_more = Slide("MoreBtn", canvas, 0f, -1000f);
        manager.script_select = Slide("SelectBtn", canvas, 0f, -1000f);
        manager.script_store = Slide("Store", canvas, 0f, 1000f);
        manager.mv_panelPosi = new Vector2(0f, 0f);
        manager.mv_backPosi = new Vector2(-500f, 300f);
        manager.m_watchVideoBtnPos = new Vector2(-500f, 0f);
        manager.storeBtnPos = new Vector2(500f, 300f);
        manager.mv_UnlockLevelsPosi = new Vector2(500f, 0f);
        manager.mv_morePosi = new Vector2(-300f, -300f);
        manager.mv_selectPosi = new Vector2(300f, -300f);
        manager.mv_store = new Vector2(0f, 0f);
        // The animation goes on the UnlockLevelsBtn object itself, so its ScaleTo pulses that
        // button.
        manager.script_unlockAnim = manager.script_UnlockLevels.gameObject.AddComponent<BuyUnlockAnimation>();
        manager.mg_levelSelectionParent = UI("LevelSelectionParent", canvas);
        // A zero scale keeps the level parent invisible though active until a script scales it up;
        // the close-store image at the end of this block starts the same way.
        manager.mg_levelSelectionParent.transform.localScale = Vector3.zero;
        manager.mImg_badge = Img("Badge", manager.mg_levelSelectionParent.transform);
        manager.sprite_bronze = new Sprite("Bronze");
        manager.sprite_silver = new Sprite("Silver");
        manager.sprite_gold = new Sprite("Gold");
        manager.mtext_playerMoney = coins;
        Transform store = manager.script_store.transform;
        // The manager holds each store item's child label object, not the button that carries the
        // Image.
        manager.store_NoadsBtn = UI("NoAdsLabel", Btn("NoAdsItem", store).transform);
        manager.store_unlockAllCarsBtn = UI("UnlockAllCarsLabel", Btn("UnlockAllCarsItem", store).transform);
        manager.store_unlockAllLevelsBtn = UI("UnlockAllLevelsLabel", Btn("UnlockAllLevelsItem", store).transform);
        manager.store_unlockAllCarsAndLevelsBtn = UI("UnlockEverythingLabel", Btn("UnlockEverythingItem", store).transform);
        manager.mImg_closeStore = Img("CloseStoreBtn", canvas);
        manager.mImg_closeStore.transform.localScale = Vector3.zero;

        LevelSelectionNew cards = Obj("LevelSelectionNew").AddComponent<LevelSelectionNew>();
        cards.playerMoney = coins;
        cards.LevelsParent = UI("LevelsParent", canvas);
        cards.levels = new GameObject[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            cards.levels[i] = Btn("LevelCard_" + (i + 1), cards.LevelsParent.transform);
            // Cards are spaced 256 units apart along x: card 1 is at 0 and card 25 is at 6144.
            cards.levels[i].transform.localPosition = new Vector3(i * 256f, 0f, 0f);
            Img("Card", cards.levels[i].transform);
            Img("Lock", cards.levels[i].transform);
        }
        // The loading overlay starts hidden.
        cards.loading = UI("Loading", canvas, false);
    }

    static GameObject PlayerCar(string name)
    {
        // The components are attached in the constructor. The "Player" tag is what Host.Contact
        // searches live objects for.
        GameObject car = new GameObject(name, typeof(Rigidbody), typeof(BoxCollider), typeof(RCC_CarControllerV3),
            typeof(PlayerManager), typeof(CollisionTriggerHandler), typeof(SavePointHandler));
        car.tag = "Player";
        return car;
    }

    static void GameTheme1()
    {
        Common();
        GameObject mainCamera = Obj("Main Camera");
        // The "MainCamera" tag is set on the game camera.
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraTouchMovementControl>();
        // The rain overlay is a child of the camera and starts inactive.
        UI("Rain", mainCamera.transform, false);
        Obj("Car Camera Rig").AddComponent<AutoCam>();
        // Pivot is a child of the RCC Camera object, and GameManager receives it as rccPivote.
        GameObject pivot = Obj("Pivot", Obj("RCC Camera").AddComponent<RCC_Camera>().transform);
        // The trailer starts 6 units behind the level origin, where each level's Start point sits.
        GameObject trailer = Obj("Trailer", null, 0f, -6f);
        trailer.AddComponent<Rigidbody>();
        trailer.AddComponent<ConfigurableJoint>();

        Transform canvas = Canvas();
        GameObject playArea = UI("PlayArea", canvas);
        Text timer = Label("Timer", UI("TimerPanel", playArea.transform).transform, "");
        Btn("PauseBtn", playArea.transform);
        GameObject gears = UI("GearToggles", playArea.transform);
        // The ToggleGroup sits on the same object as the GearTogglesUI that references it.
        gears.AddComponent<GearTogglesUI>().GearToggles = gears.AddComponent<ToggleGroup>();
        UI("DirectionArrow", playArea.transform).AddComponent<RotateUI>();
        Image fade = Img("FadeImage", canvas);
        Image help = Img("HelpImage", canvas);
        Image fadeRetry = Img("FadeImageRetry", canvas);
        // Only the component is disabled; the retry fade object itself stays active.
        fadeRetry.enabled = false;

        GameObject preFail = UI("PreLevelFailUI", canvas, false);
        Label("PreFailText", preFail.transform, "You crashed!");
        GameObject watchVideo = Btn("WatchVideo", preFail.transform);
        GameObject unlockResume = Btn("UnlockResume", preFail.transform);
        GameObject resumeText = Label("ResumeText", preFail.transform, "Continue from the last save point?").gameObject;
        GameObject watchToContinue = Label("WatchVideoToContinueText", preFail.transform, "Watch a video to continue").gameObject;
        GameObject resumeNow = Btn("ResumeNowBtn", preFail.transform);
        // The resume button starts hidden inside a popup that is itself inactive.
        resumeNow.SetActive(false);
        Btn("CloseBtn", preFail.transform);

        GameObject failUI = UI("LevelFailUI", canvas, false);
        failUI.AddComponent<Image>();
        Label("FailText", failUI.transform, "Level Failed");
        LevelFailTween failTween = failUI.AddComponent<LevelFailTween>();
        failTween.retryBtn = Btn("RetryBtn", failUI.transform);
        failTween.unlockAllCarsBtn = Btn("UnlockAllCarsBtn", failUI.transform);
        failTween.homeBtn = Btn("HomeBtn", failUI.transform);
        failTween.moregamesBtn = Btn("MoreGamesBtn", failUI.transform);
        failTween.watchVideoBtn = Btn("WatchVideoBtn", failUI.transform);
        // Only three of the five fail buttons are given to RandomButtonsTween: retry, home and
        // more games.
        failUI.AddComponent<RandomButtonsTween>().buttons = new[] { failTween.retryBtn, failTween.homeBtn, failTween.moregamesBtn };

        GameObject winUI = UI("LevelCompleteUI", canvas, false);
        winUI.AddComponent<Image>();
        Label("WinText", winUI.transform, "Level Complete");
        LevelWinTween winTween = winUI.AddComponent<LevelWinTween>();
        winTween.nextBtn = Btn("NextBtn", winUI.transform);
        winTween.unlockAlllevelsBtn = Btn("UnlockAllLevelsBtn", winUI.transform);
        winTween.homeBtn = Btn("HomeBtn", winUI.transform);
        winTween.doubleCoinsBtn = Btn("DoubleCoinsBtn", winUI.transform);
        winTween.watchVideoBtn = Btn("WatchVideoBtn", winUI.transform);

        GameObject pauseUI = UI("PauseUI", canvas, false);
        pauseUI.AddComponent<Image>();
        PauseUITween pauseTween = pauseUI.AddComponent<PauseUITween>();
        // Each pause element starts at its "out" position: the panel at (0, 1000), which equals
        // mv_PanelOut, and the more and home buttons at mv_moreOut and mv_homeOut.
        pauseTween.script_Panel = Slide("PausePanel", pauseUI.transform, 0f, 1000f);
        pauseTween.script_more = Slide("PauseMoreBtn", pauseUI.transform, -2000f, -300f);
        pauseTween.script_home = Slide("PauseHomeBtn", pauseUI.transform, 2000f, -300f);
        pauseTween.mv_PanelOut = new Vector2(0f, 1000f);
        pauseTween.mv_more = new Vector2(-300f, -300f);
        pauseTween.mv_moreOut = new Vector2(-2000f, -300f);
        pauseTween.mv_home = new Vector2(300f, -300f);
        pauseTween.mv_homeOut = new Vector2(2000f, -300f);
        pauseTween.mg_resume = Btn("ResumeBtn", pauseTween.script_Panel.transform);
        pauseTween.mg_retry = Btn("RetryBtn", pauseTween.script_Panel.transform);
        pauseTween.mg_sound = Btn("SoundBtn", pauseTween.script_Panel.transform);
        Label("PauseText", pauseTween.script_Panel.transform, "Paused");

        GameObject parkBetter = UI("ParkBetterUI", canvas);
        // The park-better popup is active but scaled to zero. Its WarningText child is where
        // UIHandler receives messages such as the "follow the path" message from
        // CollisionTriggerHandler.
        parkBetter.transform.localScale = Vector3.zero;

        UIHandler ui = Obj("UIHandler").AddComponent<UIHandler>();
        ui.mg_playArea = playArea;
        ui.mg_levelFailUI = failUI;
        ui.mg_levelCompleteUI = winUI;
        ui.mg_pauseUI = pauseUI;
        ui.mg_parkBetterUI = parkBetter;
        ui.mtext_warningText = Label("WarningText", parkBetter.transform, "");
        // The cash, money and score labels are children of the win screen, so they are visible
        // only while it is shown.
        ui.mtext_cashEarned = Label("CashEarned", winUI.transform, "0");
        ui.mtext_playerMoney = Label("PlayerMoney", winUI.transform, "0");
        ui.totalScoreTxt = Label("TotalScore", winUI.transform, "0");

        TutorialHandler tutorial = Obj("TutorialHandler").AddComponent<TutorialHandler>();
        GameObject page = UI("TutorialPage", canvas, false);
        tutorial.mg_tutorialPage = page;
        tutorial.mtext_instructions = Label("Instructions", page.transform, "Welcome! Tap OK to learn the controls.");
        tutorial.mg_btnOk = Btn("OkBtn", page.transform);
        tutorial.tutorialPannel = UI("TutorialPanel", page.transform);
        tutorial.mg_tutorialAlpha = UI("TutorialAlpha", page.transform, false);
        tutorial.mImg_finger1 = Img("Finger1", tutorial.tutorialPannel.transform);
        tutorial.mImg_finger2 = Img("Finger2", tutorial.tutorialPannel.transform);
        tutorial.mImg_finger3 = Img("Finger3", tutorial.tutorialPannel.transform);
        tutorial.mImg_finger4 = Img("Finger4", tutorial.tutorialPannel.transform);
        // All four tutorial fingers start hidden.
        foreach (Image finger in new[] { tutorial.mImg_finger1, tutorial.mImg_finger2, tutorial.mImg_finger3, tutorial.mImg_finger4 }) finger.gameObject.SetActive(false);
        // The parking and control buttons live in the play area but are handed to the tutorial
        // script.
        tutorial.mg_btnP = Btn("ParkingBtn", playArea.transform);
        tutorial.mg_btnControl = Btn("ControlBtn", playArea.transform);

        GameManager game = Obj("GameManager").AddComponent<GameManager>();
        game.mtext_timer = timer;
        game.fadeImage = fade;
        game.helpImage = help;
        game.fadeImageRetry = fadeRetry;
        game.handHelp = UI("HandHelp", canvas, false);
        game.mg_preLevelFailUI = preFail;
        game.Watch_Video = watchVideo;
        game.Unlock_Resume = unlockResume;
        game.Resume_Text = resumeText;
        game.watchVideoToContinueText = watchToContinue;
        game.resumeNowBtn = resumeNow;
        game.rccPivote = pivot;
        // The array has one slot per car, but only slot 0 gets a trailer, so slots 1 to 3 stay
        // null.
        game.mg_playerCarArrayTrailer = new GameObject[CarPrices.Length];
        game.mg_playerCarArrayTrailer[0] = trailer;
        // Eight skybox materials are set here, matching the eight values that Level cycles
        // through.
        game.sunnySkyBox = new Material("SunnySky");
        game.sunnySkyBox_2 = new Material("SunnySky2");
        game.rainySkyBox = new Material("RainySky");
        game.nightSkyBox = new Material("NightSky");
        game.skybox_1 = new Material("Skybox1");
        game.skybox_2 = new Material("Skybox2");
        game.skybox_3 = new Material("Skybox3");
        game.skybox_4 = new Material("Skybox4");

        Transform levels = Obj("Levels").transform;
        LevelManager manager = Obj("LevelManager").AddComponent<LevelManager>();
        manager.mg_levelDataArray = new GameObject[LevelCount];
        // Index i - 1 holds Level_i, so mg_levelDataArray[0] is Level_1.
        for (int i = 1; i <= LevelCount; i++) manager.mg_levelDataArray[i - 1] = Level(i, levels);
    }

    /// <summary>Odd levels are timed (60 s, 5 s more each level), even ones are Crash; skies cycle.
    /// The car starts at the origin; the path runs up z to the parking spot.</summary>
    static GameObject Level(int number, Transform parent)
    {
        GameObject level = Obj("Level_" + number, parent);
        // Each level starts inactive.
        level.SetActive(false);
        Transform t = level.transform;
        LevelData data = level.AddComponent<LevelData>();
        // The number's parity picks the mission type: level 3 is timed and level 4 is Crash.
        data.enum_missionType = number % 2 == 1 ? e_MissionType.TimerBased : e_MissionType.Crash;
        // This is a single-entry array. Level 1 gets 60 seconds and level 25 gets 60 + 5 × 24 =
        // 180 seconds.
        data.mf_timer = new[] { 60f + 5f * (number - 1) };
        // The sky value runs 0 to 7 and then repeats, so level 9 gets value 0, the same as level
        // 1.
        data.Skyboxsky = (skyBoxSky)((number - 1) % 8);
        data.mt_startPosition = Obj("Start", t).transform;

        PathIndicator path = Obj("PathIndicator", t).AddComponent<PathIndicator>();
        path.script_pathArray = new PathIndicatorTrigger[3];
        // The markers sit at z 20, 40 and 60, and marker k is stored at index k - 1.
        // CollisionTriggerHandler ignores the parking spot until PathIndicator reports every
        // marker crossed.
        for (int k = 1; k <= 3; k++)
        {
            GameObject marker = Trigger(k.ToString(), path.transform, 0f, 20f * k);
            marker.AddComponent<Renderer>();
            path.script_pathArray[k - 1] = marker.AddComponent<PathIndicatorTrigger>();
        }
        // One parking spot at z 80 matches mi_numberOfParkings = 1. Its "Parking" tag is what
        // CollisionTriggerHandler checks.
        data.mg_parkingPathArray = new[] { Trigger("Parking", t, 0f, 80f, "Parking") };
        data.mi_numberOfParkings = 1;
        // The "SavePoint" tag makes SavePointHandler store this transform as the continue
        // position.
        Trigger("SavePoint", t, 10f, 30f, "SavePoint");
        // CollisionTriggerHandler reacts to any collision with this "Obstacle" tag by opening the
        // pre-fail popup.
        Obj("Obstacle", t, -10f, 50f).tag = "Obstacle";

        GameObject traffic = Obj("TrafficCar", t, 100f, 0f);
        // The traffic car is turned 90 degrees about y. Its two triggers sit 40 units to either
        // side of it along x, at x 140 and x 60.
        traffic.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        traffic.AddComponent<Rigidbody>();
        traffic.AddComponent<BoxCollider>();
        traffic.AddComponent<TrafficCar>();
        Trigger("CarTrigger_1", t, 140f, 0f);
        Trigger("CarTrigger_2", t, 60f, 0f);

        JumpEffectHandler jump = Trigger("JumpTrigger", t, -40f, 20f).AddComponent<JumpEffectHandler>();
        jump.cameras = new GameObject[2];
        for (int k = 0; k < 2; k++)
        {
            jump.cameras[k] = Obj("JumpCamera_" + (k + 1), jump.transform);
            jump.cameras[k].AddComponent<Camera>();
            // Both jump cameras start inactive.
            jump.cameras[k].SetActive(false);
        }

        GameObject rotating = Trigger("RotatingObstacle", t, -40f, 60f);
        rotating.AddComponent<ObjectRotationHandler>();
        Obj("Rotator", rotating.transform).AddComponent<RotateObject>();
        // The stop trigger is a child of the rotating obstacle, so it lies at z 60 + 15 = 75
        // within the level.
        Trigger("StopRotation", rotating.transform, 0f, 15f).AddComponent<StopObjRotation>();

        GameObject animated = Obj("AnimatedObstacle", t, 40f, 40f);
        animated.AddComponent<Animator>();
        // AnimStart sits at the animated obstacle's own position.
        Trigger("AnimStart", animated.transform, 0f, 0f).AddComponent<animstart>();

        // AddComponent returns the Renderer, and .gameObject leads back to ArrowPanel, so both
        // components end up on that one object.
        Obj("ArrowPanel", t, 20f, 70f).AddComponent<Renderer>().gameObject.AddComponent<ArrowPanelAnimation>();
        GameObject road = Obj("ScrollingRoad", t, 0f, 100f);
        road.AddComponent<Renderer>();
        // Yaxis is set to true on the scrolling road's MaterialOffsetChange.
        road.AddComponent<MaterialOffsetChange>().Yaxis = true;
        return level;
    }
}
