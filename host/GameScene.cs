// Does the Unity editor's part: builds the game's one scene in code, with the prefabs and ScriptableObject
// data that the scripts instantiate and read, under an inactive root whose activation wakes it. Art and
// sounds are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every builder below shares the static prefabs root, so Build must assign it before creating
/// Data. A second call replaces that field, and the earlier root and its templates stay in the
/// scene.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Parent of every template built here: skins, boards, birds, popups, screens and list items.
    /// It is a root object and is kept inactive, so none of these templates is active in the
    /// hierarchy.
    /// </summary>
    static Transform prefabs;

    public static GameObject Build(string timeUrl)
    {
        prefabs = Obj("Prefabs", null).transform;
        prefabs.gameObject.SetActive(false);
        GameObject scene = Obj("Scene", null);
        scene.SetActive(false);
        Transform root = scene.transform;

        Data data = new Data();
        // The world and interface builders read only the Data instance, not objects made here, so
        // the Data instance is what links the three builders.
        BuildManagers(root, data, timeUrl);
        BuildWorld(root, data);
        BuildInterface(root, data);
        scene.SetActive(true);
        return scene;
    }

    #region Data

    /// <summary>
    /// Holds the ScriptableObjects that several components read, so that one instance is shared.
    /// For example, chosenSkin reaches both Cleaner and SkinController. The field initializers run
    /// before the constructor body, which then fills the four arrays.
    /// </summary>
    class Data
    {
        /// <summary>
        /// Value gives each asset the same string as its name and its prefKey.
        /// </summary>
        public IntegerValue chosenSkin = Value<IntegerValue>("CHOSEN_SKIN");
        public IntegerValue chosenBoard = Value<IntegerValue>("CHOSEN_BOARD");
        public IntegerValue language = Value<IntegerValue>("LANGUAGE");
        public IntScoresValue experience = Value<IntScoresValue>("PLAYER_EXPERIENCE");
        public IntScoresValue record = Value<IntScoresValue>("BALANCE_RECORD");
        public AchValue kickAch = Ach("ACH_KICK_BIRDS", AchType.KickBirdsAT);
        public AchValue holdAch = Ach("ACH_HOLD_BIRDS", AchType.HoldBirdsAT);
        /// <summary>
        /// Each Quest lists its type, target, reward and title code. The first entry here needs 3
        /// and pays 50.
        /// </summary>
        public QuestData firstQuest = Quests("QUEST_FIRST",
            Quest(QuestType.BalanceCount, 3, 50, "ID_QUEST_BALANCE"),
            Quest(QuestType.KickBirdsSession, 3, 100, "ID_QUEST_KICK_SESSION"),
            Quest(QuestType.HoldBirdsTotal, 10, 150, "ID_QUEST_HOLD_TOTAL"));
        public QuestData secondQuest = Quests("QUEST_SECOND",
            Quest(QuestType.KickBirdsTotal, 5, 50, "ID_QUEST_KICK_TOTAL"),
            Quest(QuestType.HoldBirdsSession, 2, 100, "ID_QUEST_HOLD_SESSION"),
            Quest(QuestType.BalanceCount, 10, 200, "ID_QUEST_BALANCE"));
        /// <summary>
        /// These array lengths drive the loops in the constructor. Skins and boards also index the
        /// parallel name and price arrays.
        /// </summary>
        public ScrOb_DailyReward[] dailyRewards = new ScrOb_DailyReward[7];
        public ScrOb_ShopItem[] skins = new ScrOb_ShopItem[4];
        public ScrOb_ShopItem[] boards = new ScrOb_ShopItem[3];
        public ScrOb_ShopItem[] bank = new ScrOb_ShopItem[5];

        public Data()
        {
            // This stores the enum's numeric value, because the asset holds an int.
            language.defaultValue = (int)SystemLanguage.English;
            // Days 1 to 6 pay 50 times the day number in simple money, so day 1 gets 50 and day 6
            // gets 300. Day 7 (i = 6) pays 5 pro money instead and leaves simpleMoney at its
            // default.
            for (int i = 0; i < 7; i++)
            {
                dailyRewards[i] = ScriptableObject.CreateInstance<ScrOb_DailyReward>();
                dailyRewards[i].name = "Day " + (i + 1);
                dailyRewards[i].icon = new Sprite();
                if (i < 6)
                    dailyRewards[i].simpleMoney = 50 * (i + 1);
                else
                    dailyRewards[i].proMoney = 5;
            }

            // These two arrays run in parallel with skins, so each must have at least skins.Length
            // (4) entries, or indexing throws. ROBOT at index 3 is the only skin priced in
            // ProMoney, at 20; the rest cost coins, and DEFAULT is free.
            string[] skinNames = { "DEFAULT", "COWBOY", "PIRATE", "ROBOT" };
            int[] skinPrices = { 0, 300, 700, 20 };
            for (int i = 0; i < skins.Length; i++)
            {
                var skin = Item<ScrOb_ShopItemSkin>("SKIN_" + skinNames[i], skinPrices[i], i == 3 ? PaymentType.ProMoney : PaymentType.SimpleMoney);
                // This casts the loop index, so array position i becomes the SkinType whose
                // numeric value is i. Reordering skinNames changes which type each prefab gets.
                skin.skinType = (SkinType)i;
                // Unlike SkinPrefab, which adds seat points, the UI version is a ShadowPrefab with
                // a Shadow child.
                skin.skinPref = SkinPrefab("Skin " + skinNames[i]);
                skin.skinUIPref = ShadowPrefab("Skin UI " + skinNames[i]);
                skins[i] = skin;
            }

            string[] boardNames = { "WOOD", "METAL", "GOLD" };
            int[] boardPrices = { 0, 400, 30 };
            for (int i = 0; i < boards.Length; i++)
            {
                // GOLD at index 2 is the only board priced in ProMoney, at 30. WOOD costs 0.
                var board = Item<ScrOb_ShopItemBoard>("BOARD_" + boardNames[i], boardPrices[i], i == 2 ? PaymentType.ProMoney : PaymentType.SimpleMoney);
                board.skinType = (BoardSkinType)i;
                // A board's world prefab is an empty object with no children, unlike a skin's.
                board.skinPref = Obj("Board " + boardNames[i], prefabs);
                board.skinUIPref = ShadowPrefab("Board UI " + boardNames[i]);
                boards[i] = board;
            }

            // BankItem adds the "BANK_" prefix, so this item's codes become "ID_BANK_COINS_SMALL",
            // "SHOP_BANK_COINS_SMALL" and "bank_coins_small". Real-money items carry a price of 0
            // here.
            bank[0] = BankItem("COINS_SMALL", PaymentType.RealMoney, 0, true, 1000, 0);
            bank[1] = BankItem("COINS_BIG", PaymentType.RealMoney, 0, true, 5000, 0);
            bank[2] = BankItem("GEMS", PaymentType.RealMoney, 0, true, 0, 50);
            // ADBLOCK is the only non-consumable item and carries no coins or gems. Its adBlock
            // flag needs the cast because the array holds the ScrOb_ShopItem base type.
            bank[3] = BankItem("ADBLOCK", PaymentType.RealMoney, 0, false, 0, 0);
            ((ScrOb_BankItem)bank[3]).adBlock = true;
            // This is the one bank item paid in-game: 10 pro money buys 500 simple money.
            bank[4] = BankItem("COINS_FOR_GEMS", PaymentType.ProMoney, 10, true, 500, 0);
        }

        /// <summary>
        /// CreateInstance makes the asset. The same key becomes the object name and the
        /// PlayerPrefs-style key.
        /// </summary>
        static T Value<T>(string key) where T : IntegerValue, new()
        {
            T value = ScriptableObject.CreateInstance<T>();
            value.name = key;
            value.prefKey = key;
            return value;
        }

        /// <summary>
        /// Achievements are built through Value, so each one gets its key as both name and prefKey
        /// before its type is set.
        /// </summary>
        static AchValue Ach(string key, AchType type)
        {
            AchValue value = Value<AchValue>(key);
            value.type = type;
            return value;
        }

        /// <summary>
        /// A Quest is created with new rather than CreateInstance, so it lives only inside the
        /// QuestData that holds it.
        /// </summary>
        static Quest Quest(QuestType type, int target, int reward, string titleCode)
        {
            return new Quest { type = type, target = target, reward = reward, titleCode = titleCode };
        }

        /// <summary>
        /// The params array is stored as it stands, so the quests keep the order they are passed
        /// in.
        /// </summary>
        static QuestData Quests(string key, params Quest[] quests)
        {
            QuestData data = ScriptableObject.CreateInstance<QuestData>();
            data.prefKey = key;
            data.quests = quests;
            return data;
        }

        /// <summary>
        /// Every code is derived from one string. For "SKIN_COWBOY" this gives title
        /// "ID_SKIN_COWBOY", description "ID_SKIN_COWBOY_DESC", saved key "SHOP_SKIN_COWBOY" and
        /// in-app id "skin_cowboy".
        /// </summary>
        static T Item<T>(string code, int price, PaymentType payment) where T : ScrOb_ShopItem, new()
        {
            T item = ScriptableObject.CreateInstance<T>();
            item.name = code;
            item.icon = new Sprite();
            item.titleCode = "ID_" + code;
            item.descCode = "ID_" + code + "_DESC";
            item.prefsKeyCode = "SHOP_" + code;
            item.inAppCode = code.ToLowerInvariant();
            item.price = price;
            item.paymentType = payment;
            return item;
        }

        /// <summary>
        /// Each product flag is true only when its amount is positive. For GEMS, coins 0 makes
        /// simpleMoneyItem false and gems 50 makes proMoneyItem true.
        /// </summary>
        static ScrOb_BankItem BankItem(string code, PaymentType payment, int price, bool consumable, int coins, int gems)
        {
            ScrOb_BankItem item = Item<ScrOb_BankItem>("BANK_" + code, price, payment);
            item.isConsumable = consumable;
            item.simpleMoneyItem = coins > 0;
            item.simpleMoney = coins;
            item.proMoneyItem = gems > 0;
            item.proMoney = gems;
            return item;
        }

        // A player skin's direct children are the swing's seat points, left to right.
        static GameObject SkinPrefab(string name)
        {
            // The skin sits 0.5 above its parent's origin. The seat points below are local to it.
            GameObject skin = Obj(name, prefabs, new Vector3(0, 0.5f));
            // The y of each point depends on |x|. The inner points at ±0.5 sit at 0.8, and the
            // outer points at ±1.2 sit at 0.3.
            float[] xs = { -1.2f, -0.5f, 0.5f, 1.2f };
            for (int i = 0; i < xs.Length; i++)
                Obj("Seat Point " + i, skin.transform, new Vector3(xs[i], Math.Abs(xs[i]) < 1 ? 0.8f : 0.3f));
            return skin;
        }

        /// <summary>
        /// The Shadow child is wired into ShopItemShadow. Player.AddParts prints any object named
        /// "Shadow" as a marker.
        /// </summary>
        static GameObject ShadowPrefab(string name)
        {
            GameObject ui = Obj(name, prefabs);
            Add<ShopItemShadow>(ui).shadow = Obj("Shadow", ui.transform);
            return ui;
        }
    }

    #endregion

    #region Managers

    /// <summary>
    /// Cleaner receives every persisted asset plus the raw keys listed below.
    /// </summary>
    static void BuildManagers(Transform root, Data data, string timeUrl)
    {
        Cleaner cleaner = Add<Cleaner>(Obj("Cleaner", root));
        cleaner.intValues = new[] { data.chosenSkin, data.chosenBoard, data.language };
        cleaner.intScoresValues = new[] { data.experience, data.record };
        cleaner.questDatas = new[] { data.firstQuest, data.secondQuest };
        cleaner.achValues = new[] { data.kickAch, data.holdAch };
        // The shop keys follow the "SHOP_" + code form that Item builds. They cover the five skins
        // and boards whose price is above zero.
        cleaner.prefKeys = new[] { "SIMPLE_MONEY", "PRO_MONEY", "ADBLOCK", "GDPR_AGREEMENT", "RATE_ME", "RATE_ME_DATE_TIME",
            "DAILY_REWARD_DATE", "DAILY_REWARD_DAY_NUMB", "SFX_VOLUME", "MUSIC_VOLUME", "SOUND_STATE",
            "SHOP_SKIN_COWBOY", "SHOP_SKIN_PIRATE", "SHOP_SKIN_ROBOT", "SHOP_BOARD_METAL", "SHOP_BOARD_GOLD" };

        // The camera sits at z = -10 with default rotation, so the world objects at z = 0 are in
        // front of it. Player converts between world and screen points through Camera.main.
        GameObject camera = Obj("Main Camera", root, new Vector3(0, 0, -10));
        Add<Camera>(camera);
        Add<CameraPoints>(camera);

        GameObject managers = Obj("Managers", root);
        Add<GlobalSettings>(managers);
        GameObject shop = Obj("Shop", root);
        // Pack order is Skins, Boards, Bank, and each pack points at the matching Data array.
        Add<ShopBase>(shop).shopItemPacks = new[]
        {
            new ShopItemsPack { title = "Skins", pack = data.skins },
            new ShopItemsPack { title = "Boards", pack = data.boards },
            new ShopItemsPack { title = "Bank", pack = data.bank }
        };
        Add<InAppPurchaser>(shop);
        ADS ads = Add<ADS>(managers);
        // Ads run in test mode. The two ids are copied in as given.
        ads.mode = ADSWorkMode.ADS_TestMode;
        ads.testID = 1000001;
        ads.workID = 1000002;
        Add<ADSSessionTracker>(managers);
        Add<Bank>(managers);
        Add<ScoresToMoneyConverter>(managers);
        Add<SessionScores>(managers);
        Add<BalanceTimer>(managers).record = data.record;
        Add<LevelManager>(managers).experience = data.experience;
        QuestManager quests = Add<QuestManager>(managers);
        quests.firstQuest = data.firstQuest;
        quests.secondQuest = data.secondQuest;
        Add<AchManager>(managers).achValues = new[] { data.kickAch, data.holdAch };
        Add<LocalizationProperties>(managers).language = data.language;
        Add<LanguageManager>(managers);
        // PC control lets Player's axis, key and click commands drive play through Input.
        Add<CustomInput>(Obj("Input", root)).controlType = ControlType.PC;
        Add<AndroidGestures>(Obj("Android Gestures", root)).isDebug = true;

        GameObject daily = Obj("Daily Reward", root);
        Add<DailyReward>(daily);
        // The downloader is not added here. This line depends on adding DailyReward having also
        // placed a DailyRewardDownloader on the object; otherwise GetComponent returns null and
        // setting url throws.
        daily.GetComponent<DailyRewardDownloader>().url = timeUrl;
        // The same seven-element array also goes to DailyRewardScreen in DailyRewards.
        Add<DailyRewardIdentifier>(daily).dailyRewards = data.dailyRewards;

        BuildAudio(root);
    }

    /// <summary>
    /// Each AudioSource sits on its own child, while AudioSettings on the parent holds both. SFX is
    /// added on the sfx child, and Player.Show reads each source's volume from there.
    /// </summary>
    static void BuildAudio(Transform root)
    {
        GameObject audio = Obj("Audio", root);
        GameObject sfxSource = Obj("SFX Source", audio.transform);
        GameObject musicSource = Obj("Music Source", audio.transform);
        AudioSettings settings = Add<AudioSettings>(audio);
        settings.sfxSource = Add<AudioSource>(sfxSource);
        settings.musicSource = Add<AudioSource>(musicSource);

        SFX sfx = Add<SFX>(sfxSource);
        sfx.menuClickSFX = Clip("click", 0.2f);
        sfx.exitToMenuSFX = Clip("exit to menu", 0.5f);
        foreach (string clip in new[] { "nextLevelSFX", "startGameSFX", "purchaseSucceedSFX", "purchaseFailSFX", "stopGameSFX" })
            Set(sfx, clip, Clip(clip, 0.5f));

        GameObject ost = Obj("OST", root);
        OST ostPlayer = Add<OST>(ost);
        ostPlayer.player = Add<MusicPlayer>(ost);
        ostPlayer.player.tracks = new[] { Clip("track 1", 30), Clip("track 2", 30), Clip("track 3", 30) };
    }

    /// <summary>
    /// This makes a silent mono clip at 44100 Hz, so the sample count is seconds × 44100. For
    /// example, 0.2 s gives 8820 samples and a 30 s track gives 1,323,000. The last argument false
    /// means the clip is not streamed.
    /// </summary>
    static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    #endregion

    #region World

    static void BuildWorld(Transform root, Data data)
    {
        CloudColorizer colorizer = Add<CloudColorizer>(Obj("Clouds", root));
        // Both cloud images are children of the colorizer's object and are its only clouds.
        colorizer.clouds = new[] { Add<Image>(Obj("Cloud 1", colorizer.transform)), Add<Image>(Obj("Cloud 2", colorizer.transform)) };

        GameObject environments = Obj("Environments", root);
        EnvironmentController environmentController = Add<EnvironmentController>(environments);
        environmentController.environments = new[]
        {
            Environment("Day", new Color(1, 1, 1), environments.transform),
            Environment("Evening", new Color(1, 0.7f, 0.5f), environments.transform)
        };
        // Day, the first entry, is the default. Awake is set to pick randomly among the two.
        environmentController.defaultEnvironment = environmentController.environments[0];
        environmentController.randomEnvironmentOnAwake = true;

        // The swing sits 1.5 below the scene origin. Every seat placeholder, the player and the
        // board are its children, so they move with its transform.
        GameObject swing = Obj("Swing", root, new Vector3(0, -1.5f));
        Add<Animator>(swing);
        BaseObjects baseObjects = Add<BaseObjects>(Obj("Base Objects", root));
        baseObjects.swing = Add<Swing>(swing);
        baseObjects.environmentController = environmentController;
        Add<SwingBalancing>(swing);
        SwingState swingState = Add<SwingState>(swing);
        // GameManager reads the SwingState that lives on the swing object.
        Add<GameManager>(Obj("Game Manager", root)).swingState = swingState;

        BirdPointManager points = Add<BirdPointManager>(swing);
        points.points = new BirdPoint[4];
        // The first two points (i = 0, 1) are left, with influence 0.5 and clockwise -1. The last
        // two are right, with -0.5 and +1. All four placeholders sit at the swing's origin.
        for (int i = 0; i < points.points.Length; i++)
        {
            bool left = i < 2;
            points.points[i] = new BirdPoint
            {
                point = Obj("Seat Placeholder " + i, swing.transform).transform,
                influence = left ? 0.5f : -0.5f,
                clockwise = left ? -1 : 1
            };
        }
        Add<SkinController>(Obj("Player", swing.transform)).chosenSkin = data.chosenSkin;
        Add<BoardSkinController>(Obj("Board", swing.transform)).chosenBoard = data.chosenBoard;

        GameObject birds = Obj("Birds", root);
        BirdController birdController = Add<BirdController>(birds);
        // birdPref and minPeriod are private and set by reflection, while maxPeriod is public.
        // This gives a period range of 1 to 3.
        Set(birdController, "birdPref", BirdPrefab());
        Set(birdController, "minPeriod", 1f);
        birdController.maxPeriod = 3;

        PopupController popups = Add<PopupController>(Obj("Popups", root));
        popups.popupPref = Obj("Kick Cloud", prefabs);
        // The kick-cloud template carries a lifetime of 0.5 with destroy set, so each copy is
        // removed rather than reused.
        DeactivateAfterTime cloudLife = Add<DeactivateAfterTime>(popups.popupPref);
        cloudLife.lifeDuration = 0.5f;
        cloudLife.destroy = true;

        // PopupText's animator and text live on the template's own object, and Player.Show prints
        // that text for each live copy.
        ScorePopup scorePopup = Add<ScorePopup>(Obj("Score Popups", root));
        scorePopup.pref = Obj("Score Popup", prefabs);
        PopupText popupText = Add<PopupText>(scorePopup.pref);
        popupText.animator = Add<Animator>(scorePopup.pref);
        popupText.popupText = Add<Text>(scorePopup.pref);
    }

    /// <summary>
    /// Each environment has its own Animator and the cloud color given here.
    /// </summary>
    static Environment Environment(string name, Color clouds, Transform parent)
    {
        GameObject go = Obj(name, parent);
        Add<Animator>(go);
        Environment environment = Add<Environment>(go);
        environment.cloudsColor = clouds;
        return environment;
    }

    /// <summary>
    /// The bird template is built under prefabs. The two skins it lists are separate templates, not
    /// children.
    /// </summary>
    static GameObject BirdPrefab()
    {
        GameObject bird = Obj("Bird", prefabs);
        Bird b = Add<Bird>(bird);
        b.skinPrefs = new[] { BirdSkin("Blue Bird Skin"), BirdSkin("Red Bird Skin") };
        b.width = 1;
        b.minSpeed = 0.03f;
        b.maxSpeed = 0.05f;
        b.minHeigh = 0.6f;
        b.maxHeigh = 0.8f;
        // Together with the seat period, which runs 3 to 6 and is set on the next two lines
        // through private fields, this sets how birds land.
        b.chanceToSeat = 60;
        Set(b, "minSeatPeriod", 3f);
        Set(b, "maxSeatPeriod", 6f);
        b.kickSFXs = new[] { Clip("kick 1", 0.3f), Clip("kick 2", 0.3f) };
        Add<BirdClick>(bird);
        // This collider is the bird's clickable area, 0.8 by 0.8. ClickObject aims at the bird's
        // transform position, its centre.
        Add<BoxCollider2D>(bird).size = new Vector2(0.8f, 0.8f);
        return bird;
    }

    static GameObject BirdSkin(string name)
    {
        GameObject skin = Obj(name, prefabs);
        BirdSkinController controller = Add<BirdSkinController>(skin);
        // Each skin has a Seat child and a Fly child that the controller switches between.
        controller.seatState = Obj("Seat", skin.transform);
        controller.flyState = Obj("Fly", skin.transform);
        return skin;
    }

    #endregion

    #region Interface

    static void BuildInterface(Transform root, Data data)
    {
        // The screens are made under the inactive prefabs root, not under Interface. Player finds
        // the shown one through UIScreen.isActive.
        InterfaceManager manager = Add<InterfaceManager>(Obj("Interface", root));
        GDPRScreen gdpr = Screen<GDPRScreen>("GDPR Screen");
        gdpr.agreementURL = "https://privacy.example/game";
        // The array order fixes each screen's index, so defaultScreenIndex 0 selects MainMenu.
        manager.screens = new UIScreen[]
        {
            MainMenu(), Game(), Pause(), GameOver(), Shop(), Bank(), Settings(),
            gdpr, Screen<RateMeScreen>("Rate Me Screen"), DailyRewards(data), Achievements()
        };
        manager.defaultScreenIndex = 0;

        // The quest popup template holds four text fields and, once live, lasts 3 before it is
        // destroyed. Player.Show prints it as one line because it is a QuestPopup.
        QuestPopup popup = Add<QuestPopup>(Obj("Quest Popup", prefabs));
        popup.completedTitleField = TextField("Completed Title", popup.transform);
        popup.rewardField = TextField("Reward", popup.transform);
        popup.newTitleField = TextField("New Title", popup.transform);
        popup.newValueField = TextField("New Value", popup.transform);
        DeactivateAfterTime life = Add<DeactivateAfterTime>(popup.gameObject);
        life.lifeDuration = 3;
        life.destroy = true;
        manager.questPopupPref = popup;
    }

    /// <summary>
    /// Each screen's Animator is added before the screen and handed to it. Player reads that
    /// animator's "popup" bool to mark a shown object.
    /// </summary>
    static T Screen<T>(string name) where T : UIScreen
    {
        GameObject go = Obj(name, prefabs);
        Animator anim = Add<Animator>(go);
        T screen = Add<T>(go);
        screen.anim = anim;
        return screen;
    }

    static Text TextField(string name, Transform parent)
    {
        return Add<Text>(Obj(name, parent));
    }

    static Button ButtonField(string name, Transform parent)
    {
        return Add<Button>(Obj(name, parent));
    }

    static UIScreen MainMenu()
    {
        MainMenuScreen screen = Screen<MainMenuScreen>("Main Menu Screen");
        MoneyPanel money = Add<MoneyPanel>(Obj("Money Panel", screen.transform));
        money.simpleMoneyField = TextField("Coins", money.transform);
        money.proMoneyField = TextField("Gems", money.transform);
        SoundMuteBtn mute = Add<SoundMuteBtn>(Obj("Sound Mute", screen.transform));
        // The icon is a bare object with no Image. Player marks it as "(Sound On Icon)" only while
        // it is active.
        mute.soundActiveIcon = Obj("Sound On Icon", mute.transform);
        return screen;
    }

    static UIScreen Game()
    {
        GameScreen screen = Screen<GameScreen>("Game Screen");
        screen.countdownText = TextField("Countdown", screen.transform);
        screen.pauseBtn = ButtonField("Pause Button", screen.transform);
        // UITimer sits on the screen's own object, with its text in a child.
        Add<UITimer>(screen.gameObject).timerText = TextField("Timer", screen.transform);
        return screen;
    }

    static UIScreen Pause()
    {
        PauseScreen screen = Screen<PauseScreen>("Pause Screen");
        // Each quest row pairs a title field with a value field, and the two rows are built the
        // same way.
        screen.questField1 = new PauseScreen.QuestVisualData { title = TextField("Quest 1", screen.transform), value = TextField("Quest 1 Value", screen.transform) };
        screen.questField2 = new PauseScreen.QuestVisualData { title = TextField("Quest 2", screen.transform), value = TextField("Quest 2 Value", screen.transform) };
        return screen;
    }

    static UIScreen GameOver()
    {
        GameOverScreen screen = Screen<GameOverScreen>("Game Over Screen");
        GameObject reward = Obj("Level Reward", screen.transform);
        Add<Animator>(reward);
        // The reward popup has its own Animator, separate from the screen's.
        screen.levelRewardPopup = Add<GameOverScreenLevelReward>(reward);
        screen.timeText = TextField("Time", screen.transform);
        screen.recordIcon = Obj("Record Icon", screen.transform);
        screen.coinsReceivedField = TextField("Coins Received", screen.transform);
        screen.levelField = TextField("Level", screen.transform);
        screen.doubleMoneyBtn = ButtonField("Double Coins Button", screen.transform);
        GameOverScreenBars bars = Add<GameOverScreenBars>(screen.gameObject);
        bars.oldExperienceBar = Add<Slider>(Obj("Old Experience", screen.transform));
        bars.newExperienceBar = Add<Slider>(Obj("New Experience", screen.transform));
        // Both experience bars are sliders. The transition between them is set to 1.
        bars.transitionDuration = 1;
        return screen;
    }

    static UIScreen Shop()
    {
        ShopScreen screen = Screen<ShopScreen>("Shop Screen");
        screen.container = Obj("Items", screen.transform).transform;
        // The skin template uses the plain ShopItem, while the board template uses ShopItemBoard.
        // Each gets a Preview container and an Info block.
        screen.skinItemPref = Add<ShopItem>(Obj("Skin Item", prefabs));
        screen.skinItemPref.container = Obj("Preview", screen.skinItemPref.transform).transform;
        screen.skinItemPref.itemInfo = ItemInfo(screen.skinItemPref.transform);
        screen.boardItemPref = Add<ShopItemBoard>(Obj("Board Item", prefabs));
        screen.boardItemPref.container = Obj("Preview", screen.boardItemPref.transform).transform;
        screen.boardItemPref.itemInfo = ItemInfo(screen.boardItemPref.transform);
        return screen;
    }

    /// <summary>
    /// Buy and Apply are plain objects without a Button component. Player refuses OnBuyBtnClick or
    /// OnApplyBtnClick while the matching child is inactive, and prints "(Buy Button)" while it is
    /// active.
    /// </summary>
    static ShopItemInfo ItemInfo(Transform item)
    {
        ShopItemInfo info = Add<ShopItemInfo>(Obj("Info", item));
        info.titleField = TextField("Title", info.transform);
        info.descriptionField = TextField("Description", info.transform);
        info.price = Add<Price>(Obj("Price", info.transform));
        info.price.priceIcon = Add<Image>(Obj("Price Icon", info.price.transform));
        info.price.priceValue = TextField("Price Value", info.price.transform);
        // The sprites are named so that Player.Show prints "coin" or "gem" for whichever one Price
        // puts in priceIcon.
        info.price.simpleCoin = new Sprite { name = "coin" };
        info.price.proCoin = new Sprite { name = "gem" };
        info.buyBtn = Obj("Buy Button", info.transform);
        info.applyBtn = Obj("Apply Button", info.transform);
        return info;
    }

    static UIScreen Bank()
    {
        BankScreen screen = Screen<BankScreen>("Bank Screen");
        screen.container = Obj("Items", screen.transform).transform;
        // The bank item template is a BankItem component, which is separate from the BankItem
        // helper method in Data. Its Animator is what Player reads for "(purchase trigger)".
        BankItem item = Add<BankItem>(Obj("Bank Item", prefabs));
        item.bankProductBase = Add<BankItemProductBase>(Obj("Product", item.transform));
        item.bankProductBase.productCountField = TextField("Count", item.bankProductBase.transform);
        item.bankProductBase.productIcon = Add<Image>(Obj("Icon", item.bankProductBase.transform));
        item.bankProductInfo = Add<BankItemProductInfo>(Obj("Info", item.transform));
        item.bankProductInfo.titleField = TextField("Title", item.bankProductInfo.transform);
        item.bankProductInfo.descriptionField = TextField("Description", item.bankProductInfo.transform);
        item.bankProductInfo.priceIcon = Obj("Price Icon", item.bankProductInfo.transform);
        item.bankProductInfo.priceField = TextField("Price", item.bankProductInfo.transform);
        Add<Animator>(item.gameObject);
        item.bankItemAnimator = Add<BankItemAnimator>(item.gameObject);
        screen.bankItemPref = item;
        return screen;
    }

    static UIScreen Settings()
    {
        SettingsScreen screen = Screen<SettingsScreen>("Settings Screen");
        screen.sfxVol = Add<Slider>(Obj("SFX Volume", screen.transform));
        screen.musicVol = Add<Slider>(Obj("Music Volume", screen.transform));
        screen.languageField = TextField("Language", screen.transform);
        return screen;
    }

    static UIScreen DailyRewards(Data data)
    {
        DailyRewardScreen screen = Screen<DailyRewardScreen>("Daily Reward Screen");
        screen.dayRewards = data.dailyRewards;
        screen.daysContainer = Obj("Days", screen.transform).transform;
        DayRewardItemUI day = Add<DayRewardItemUI>(Obj("Day", prefabs));
        // The same baseBackground Image and yellow sprite are shared with the Highlighter below.
        day.baseBackground = Add<Image>(Obj("Background", day.transform));
        day.iconImage = Add<Image>(Obj("Icon", day.transform));
        day.title = TextField("Title", day.transform);
        day.value = TextField("Value", day.transform);
        day.yellowBaseBackground = new Sprite { name = "yellow" };
        Highlighter highlighter = Add<Highlighter>(day.gameObject);
        highlighter.baseBackground = day.baseBackground;
        highlighter.highlighterBackground = Add<Image>(Obj("Highlight", day.transform));
        // The highlight starts inactive. While inactive, Player does not print it, and it shows as
        // "(Highlight)" once active.
        highlighter.highlighterBackground.gameObject.SetActive(false);
        highlighter.defBaseBackgroundSprite = new Sprite { name = "plain" };
        highlighter.yellowBaseBackgroundSprite = day.yellowBaseBackground;
        screen.dayItemPref = day;
        return screen;
    }

    static UIScreen Achievements()
    {
        AchievementList screen = Screen<AchievementList>("Achievements Screen");
        // The achievement item template is an empty object. The list fills its Items container.
        screen.itemPref = Obj("Achievement Item", prefabs);
        screen.container = Obj("Items", screen.transform).transform;
        return screen;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// SetParent with false keeps the local values, so position is local to parent. A null parent
    /// makes a root object.
    /// </summary>
    public static GameObject Obj(string name, Transform parent, Vector3 position = default)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    // What the Inspector sets on private [SerializeField] fields.
    static void Set(object target, string field, object value)
    {
        // Only non-public instance fields declared on the target's own type are found. A public
        // field, or a private one declared on a base class, makes GetField return null and this
        // line throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    #endregion
}
