// The build's scenes, filled in code as their scene files would be: the objects that the scripts
// find by name or take in the inspector, with their scripts and inspector values, and nothing more.
// Art and sound are blank placeholders: named sprites and clips.
using System.Linq;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is built by a method that EngineHost.AddScene stores and calls on every load of that
/// scene, so each load builds new objects and nothing carries over from an earlier load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Number of level scenes; with MainMenu at index 0, the build indices run from 0 to 50.
    /// </summary>
    public const int levelCount = 50;

    /// <summary>
    /// MainMenu is build index 0, and "level1" to "level50" are 1 to 50.
    /// </summary>
    public static void Register()
    {
        EngineHost.AddScene("MainMenu", 0, MainMenu);
        for (int n = 1; n <= levelCount; n++)
        {
            // A copy is made each time through the loop because the lambda captures a variable,
            // and `n` is one variable for the whole loop: capturing it directly would make every
            // level's builder see its value after the loop, 51, and build Level(51).
            int number = n;
            EngineHost.AddScene("level" + n, n, () => Level(number));
        }
    }

    static void MainMenu()
    {
        var manager = Obj("MenuManager").AddComponent<MainMenuManager>();
        // Every scene builds its own MusicSound, but audioManagerScript.Awake destroys each copy
        // after the first, so the sound object from MainMenu is the one that stays in use.
        Sound();
        manager.mainMenuPanel = Obj("MainMenuPanel");
        // These panels start hidden, and GameObject.Find does not see them; Program.Target's
        // search over inactive objects is what lets a command name them.
        manager.selectionLevelPanel = Obj("SelectionLevelPanel", null, false);
        manager.optionsPanel = Obj("OptionsPanel", null, false);
        manager.confirmationPanelForReset = Obj("ConfirmationPanelForReset", null, false);
        // Ranks makes four new sprites, Rank0 to Rank3, on each call, so this list shares no
        // Sprite objects with the level's lists.
        manager.LevelsIcon = Ranks();
        Obj("DisplayGold").AddComponent<Animator>();
        // One animator object, shared through coinANim by every shop button made in the loop
        // below.
        GameObject coinAnimation = Obj("CointAnimation");
        coinAnimation.AddComponent<Animator>();

        // `shop` is both the manager's inventory panel and the parent of the buttons, so the
        // buttons are hidden with it; for an item with uid PowerFan the loop makes
        // ShopButtonPowerFan with a LevelIconPowerFan Image under it.
        GameObject shop = manager.inventoryPanel = Obj("InventoryPanel", null, false);
        foreach (IAPInventory item in IAPInventoryManager.GetInventoryList())
        {
            var button = Obj("ShopButton" + item.uid, shop).AddComponent<purchaseButtonManager>();
            button.itemName = item.uid;
            button.levelIcon = Obj("LevelIcon" + item.uid, button.gameObject).AddComponent<Image>();
            button.coinANim = coinAnimation;
            // scriptsPBM gets the buttons in catalogue order, the same order as the level's
            // prefabItens list.
            manager.scriptsPBM.Add(button);
        }
        manager.backButtonInventory = Obj("BackButtonInventory", shop);
        manager.backButtonToLevelInventory = Obj("BackButtonToLevelInventory", shop);

        // In a level the capacity and time labels are named CapacityTextD and TimeTextD instead,
        // which keeps CapacityText and TimeText unique there, since a level's Canvas already has
        // objects with those names.
        GameObject description = manager.descriptionObjectsPanel = Obj("DescriptionObjectsPanel", null, false);
        Description(description, "CapacityText", "TimeText");
        manager.rankIcon = Obj("RankIcon", description).AddComponent<Image>();
        manager.rankIcon.gameObject.AddComponent<Animator>();
        manager.upgradeButtonObject = Obj("UpgradeButton", description);
        // No field holds UpgradeCost or priceText; they exist only as named Text children of their
        // buttons.
        Obj("UpgradeCost", manager.upgradeButtonObject).AddComponent<Text>();
        manager.buyButtonObject = Obj("BuyButton", description);
        Obj("priceText", manager.buyButtonObject).AddComponent<Text>();
        manager.backButtonDescripttion = Obj("BackButtonDescription", description);
        manager.backButtonToLevelDescription = Obj("BackButtonToLevelDescription", description);

        Obj("RateButton").AddComponent<rateScript>();
        Obj("TestLanguage").AddComponent<MultiLanguage>();
        GameObject title = Obj("TitleText");
        title.AddComponent<Text>();
        title.AddComponent<setText>();
        GameObject play = Obj("PlayText");
        play.AddComponent<Text>();
        // Only PlayText gets the two language strings here; TitleText has a Text and a setText but
        // no inspector values.
        var language = play.AddComponent<LanguageManager>();
        language.english = "Play";
        language.portuguese = "Jogar";
        Obj("ShopGlow").AddComponent<turnOffEffect>();
    }

    /// <summary>
    /// The inspector values scale with the level number; for level 3 they work out as 10 gold to
    /// spawn, a reward of 300, gold targets 4, 5 and 6, and an IAP index of 2.
    /// </summary>
    static void Level(int number)
    {
        // GameManager comes first, so that its scripts start before those that use them.
        GameObject game = Obj("GameManager");
        // The three managers share one object, in the order MenuManager, ItensManager,
        // GameplayManager.
        var menu = game.AddComponent<MenuManager>();
        var items = game.AddComponent<ItensManager>();
        var gameplay = game.AddComponent<GameplayManager>();
        Sound();
        GameObject grid = Obj("Grid");
        // The end line at y 6 is just above the spawn point at y 5.
        GameObject endLine = At(Obj("EndlineForObjects"), 0f, 6f);
        GameObject spawnPoint = At(Obj("SpawnPoint"), 0f, 5f);

        // At the bottom: what falls there is sent back or hidden.
        var spawner = At(Obj("SpawnObjects"), 0f, -6f).AddComponent<GenerateCoinsScript>();
        // The spawner needs a Collider2D because Program.Touch delivers OnTriggerEnter2D only to
        // an object that has one; without it, "touch SpawnObjects Gold" does nothing.
        spawner.gameObject.AddComponent<Collider2D>();
        // Each falling prefab's name, tag and sprite name are all the same string.
        spawner.Gold = Falling("Gold");
        spawner.Terrain = Falling("Terrain");
        spawner.Diamond = Falling("Diamond");
        spawner.gameManager = game;
        spawner.spawnPoint = spawnPoint.transform;
        // The gold count grows by two for each level: level 1 gives 6 and level 50 gives 104,
        // while terrain and diamonds stay at 4 and 2.
        spawner.getQntGold = 2 * number + 4;
        spawner.getQntTerrain = 4;
        spawner.getQntDiamond = 2;

        // Four star sprites, Stars0 to Stars3.
        menu.starsSprites = Enumerable.Range(0, 4).Select(s => Art("Stars" + s)).ToList();
        menu.LevelsIcon = Ranks();
        menu.recompensa = 100 * number;
        // The three gold thresholds rise by one each: level 1 gives 2, 3 and 4.
        menu.objectiveGold = number + 1;
        menu.twoStarGold = number + 2;
        menu.threeStarGold = number + 3;
        menu.referenceGM = gameplay;
        menu.referenceGCS = spawner;
        // Zero-based: level 1 gives 0 and level 50 gives 49, in line with the zero-based levels
        // list of IAPGameLevel.
        menu.setLevelIndexIAP = number - 1;

        gameplay.limitPlacesToLevel = 2;
        // The barrier at y 3 sits between the spawn point at y 5 and the place areas at y 0.
        gameplay.barreiraDeStart = At(Obj("BarreiraDeStart"), 0f, 3f);

        // Index d of this array is the object whose sprite is named d, from "0" to "9"; every
        // counter in the level (the tower, the fan, the magnet and the stone) gets this same
        // array.
        GameObject[] digits = Enumerable.Range(0, 10).Select(d => Asset(Obj("Digit" + d), d.ToString())).ToArray();
        // One inactive prefab per catalogue item, in catalogue order.
        items.prefabItens = IAPInventoryManager.GetInventoryList().Select(item => Item(item, digits)).ToList();
        items.grid = grid.transform;
        items.levelsRanks = Ranks();
        items.referenceGCS = spawner;
        items.referenceGM = gameplay;
        items.endLine = endLine.transform;
        items.PlaceAreas = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // 3 * i - 3 puts the areas at x -3, 0 and 3; only the first, at x -3, is marked
            // isLeft.
            GameObject area = items.PlaceAreas[i] = At(Obj("PlaceArea" + i), 3f * i - 3f, 0f);
            area.tag = "PlaceArea";
            area.AddComponent<SpriteRenderer>();
            area.AddComponent<Collider2D>();
            var place = area.AddComponent<PlaceAreaManager>();
            place.isLeft = i == 0;
            // Level 1 sets the first-tutorial flag on all three areas; in level 3 only the middle
            // area, at x 0, is the buy-tutorial area, and it names PowerFan, the same item that
            // checkInventoryForTutorial checks.
            place.isFirstTutorial = number == 1;
            place.isTutorialBuy = number == 3 && i == 1;
            place.objectNameForTutorial = place.isTutorialBuy ? "PowerFan" : null;
        }
        Obj("SlotValue").AddComponent<Animator>();

        GameObject ui = Obj("Canvas");
        ui.AddComponent<FindScriptsInScene>();
        GameObject selectors = Obj("ButtonsSelectors", ui);
        Obj("ButtonSelector", selectors).AddComponent<Image>();
        Obj("ButtonSelectLeft", selectors);
        Obj("ButtonSelectRight", selectors);
        Obj("ButtonStart", ui);
        Obj("iconLevel", ui).AddComponent<Image>();
        // Badge and label nest: CapacityBadge, with an Image, sits under Canvas, and CapacityText,
        // with a Text, sits under the badge; TimeBadge and TimeText on the next line follow the
        // same pattern.
        Obj("CapacityText", Obj("CapacityBadge", ui).AddComponent<Image>().gameObject).AddComponent<Text>();
        Obj("TimeText", Obj("TimeBadge", ui).AddComponent<Image>().gameObject).AddComponent<Text>();
        foreach (string name in new[] { "LimitValue", "NumberCollectObjectiveGoldFix", "NumberCollectObjectiveGold", "GoldText",
            "TotalGoldText", "LevelNumberText", "numberGoldStar1", "numberGoldStar2", "numberGoldStar3" })
            Obj(name, ui).AddComponent<Text>();
        Obj("RestartButton", ui).AddComponent<restartButton>();
        Obj("Lembrete1", ui).AddComponent<Animator>();
        GameObject wins = Obj("PanelGameWins", ui);
        Obj("StarsIcon", wins).AddComponent<Image>();
        Obj("CoinConversionResultText", wins).AddComponent<Text>();
        Obj("PanelGameOver", ui);
        Obj("DisplaysCurrencys", ui);
        GameObject description = Obj("PanelDescriptionsObjects", ui);
        Description(description, "CapacityTextD", "TimeTextD");
        Obj("RankIcon", description).AddComponent<Image>();

        var effects = Obj("EffectClicks").AddComponent<returnListEffectSprite>();
        // Three smoke objects, each with an Animator, are children of EffectClicks, and their
        // transforms go into smokeList in order.
        for (int i = 0; i < 3; i++)
            effects.smokeList.Add(Obj("Smoke" + i, effects.gameObject).AddComponent<Animator>().transform);

        // The platform starts at x -2, halfway between point A at x -4 and point B at x 0, all at
        // y -3.
        var platform = At(Obj("Platform"), -2f, -3f).AddComponent<plataformMovementScript>();
        platform.pointA = At(Obj("PlatformPointA"), -4f, -3f).transform;
        platform.pointB = At(Obj("PlatformPointB"), 0f, -3f).transform;
        var teleporter = At(Obj("Teleporter"), 5f, 2f).AddComponent<teleporterScript>();
        // Without this collider, Program.Touch would skip the teleporter.
        teleporter.gameObject.AddComponent<Collider2D>();
        teleporter.pointB = At(Obj("TeleporterPointB"), -5f, 4f).transform;
        teleporter.velocityX = 1f;
        // A tower keeps the time set here.
        GameObject tower = At(Obj("PowerFanTower"), 6f, -2f);
        tower.AddComponent<Collider2D>();
        // Fan builds only the parts that a tower shares with the PowerFan item's prefab; the two
        // tower-only values are set after it returns.
        PowerFanScript towerFan = Fan(tower, digits);
        towerFan.isTower = true;
        towerFan.time = 10;

        // Only levels 1 to 3 get a tutorial: level 1 the panel, level 2 the tap tutorial, and
        // level 3 the buy tutorial.
        if (number == 1)
            Tutorial("TutorialPanel");
        if (number == 2)
            Tutorial("TutorialTapGold").istutorialtap = true;
        if (number == 3)
        {
            // Passo1 and Passo2 start active, but checkInventoryForTutorial.Start turns one of
            // them off based on whether PowerFan is owned; Passo3 stays hidden until callPass3.
            var buy = Obj("TutorialPanelBought").AddComponent<checkInventoryForTutorial>();
            buy.passo1 = Obj("Passo1", buy.gameObject);
            buy.passo2 = Obj("Passo2", buy.gameObject);
            buy.passo3 = Obj("Passo3", buy.gameObject, false);
            buy.objectNameForTutorial = "PowerFan";
        }
    }

    /// <summary>
    /// Objects are active by default and are made at the root unless a parent is given; the parent
    /// is set before the active flag.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Sets the world position with z at 0 and returns the same object, so the call can wrap Obj.
    /// </summary>
    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// Gives the object a SpriteRenderer with a sprite named after the given string, and passes it
    /// to EngineHost.Asset like every other prefab built here.
    /// </summary>
    static GameObject Asset(GameObject go, string sprite)
    {
        go.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        EngineHost.Asset(go);
        return go;
    }

    /// <summary>
    /// Each call makes a new Sprite, so two calls with the same name give two different objects.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static System.Collections.Generic.List<Sprite> Ranks() => Enumerable.Range(0, 4).Select(r => Art("Rank" + r)).ToList();

    /// <summary>
    /// SoundButton needs an Image because audioManagerScript.mute swaps that Image's sprite between
    /// the on and off sprites set here.
    /// </summary>
    static void Sound()
    {
        GameObject music = Obj("MusicSound");
        music.AddComponent<AudioSource>();
        var sound = music.AddComponent<audioManagerScript>();
        sound.soundOnSprite = Art("SoundOn");
        sound.soundOffSprite = Art("SoundOff");
        // The clips are blank placeholders with names only.
        sound.buttonClick = new AudioClip { name = "ButtonClick" };
        sound.purchase = new AudioClip { name = "Purchase" };
        sound.acessDenied = new AudioClip { name = "AcessDenied" };
        sound.coinClick = new AudioClip { name = "CoinClick" };
        sound.placeObject = new AudioClip { name = "PlaceObject" };
        sound.panelWins = new AudioClip { name = "PanelWins" };
        sound.panelLose = new AudioClip { name = "PanelLose" };
        GameObject button = Obj("SoundButton");
        button.AddComponent<Image>();
        button.AddComponent<findAudioManager>();
    }

    /// <summary>
    /// The item description: icon, title, capacity and time, and one text per item, named by its uid.
    /// </summary>
    static void Description(GameObject panel, string capacityText, string timeText)
    {
        Obj("iconObject", panel).AddComponent<Image>();
        foreach (string name in new[] { "textNameObject", capacityText, "NumberCapacityText", timeText, "NumberTimeText" })
            Obj(name, panel).AddComponent<Text>();
        GameObject texts = Obj("DescriptionsTexts", panel);
        // Each text is named by the item's uid and holds its title, in catalogue order.
        foreach (IAPInventory item in IAPInventoryManager.GetInventoryList())
            Obj(item.uid, texts).AddComponent<Text>().text = item.title;
    }

    static GameObject Falling(string tag)
    {
        GameObject prefab = Asset(Obj(tag), tag);
        prefab.tag = tag;
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Collider2D>();
        // Only Gold gets the tap target, tagged GoldRayCastDetect.
        if (tag == "Gold")
        {
            // In front of the falling objects, so that a tap finds it first.
            GameObject detect = Obj("GoldDetect", prefab);
            // The parent is set first, so this is a world position; Falling never moves the prefab
            // from the origin, so the child ends up at z -1.
            detect.transform.position = new Vector3(0f, 0f, -1f);
            detect.tag = "GoldRayCastDetect";
            detect.AddComponent<Collider2D>();
        }
        return prefab;
    }

    /// <summary>
    /// An item's prefab: an asset, inactive, with its gadget.
    /// </summary>
    static GameObject Item(IAPInventory item, GameObject[] digits)
    {
        GameObject prefab = Asset(Obj(item.uid, null, false), item.uid);
        prefab.AddComponent<ItemValue>().nameUid = item.uid;
        prefab.AddComponent<Collider2D>();
        // An item whose catalogue entry has a Capacity property becomes a collector and returns
        // here; every other item reads Time, and the Dictionary indexer throws
        // KeyNotFoundException if its entry has neither property.
        if (item.properties.ContainsKey("Capacity"))
        {
            Obj("Effector", prefab).AddComponent<AreaEffector2D>();
            prefab.AddComponent<Animator>();
            var collector = prefab.AddComponent<pegadorDeCoisasScript>();
            collector.nameUid = item.uid;
            // The capacity is read through the stored preference when the scene is built, so the
            // prefab gets any upgraded value, not the catalogue's starting value.
            collector.capacity = item.GetPropertyValue("Capacity");
            collector.particleCoin = Obj("ParticleCoin", prefab).AddComponent<ParticleSystem>();
            return prefab;
        }
        var mark = prefab.AddComponent<timeMark>();
        mark.nameUid = item.uid;
        mark.time = item.GetPropertyValue("Time");
        // PowerFan, Magnetow and LaserStone each get their own gadget on top of timeMark; any
        // other uid gets timeMark only.
        if (item.uid == "PowerFan")
            Fan(prefab, digits);
        if (item.uid == "Magnetow")
        {
            var magnet = prefab.AddComponent<MagnetConstScript>();
            magnet.collisionObject = Obj("CollisionObject", prefab);
            magnet.collisionObject.AddComponent<Collider2D>();
            magnet.attraction = Obj("Attraction", prefab);
            // Two digit renderers for the counter; the digit sprites come from the shared `digits`
            // array.
            magnet.counterPositionUn = Digit("CounterUn", prefab);
            magnet.counterPositionDez = Digit("CounterDez", prefab);
            magnet.counter = digits;
        }
        if (item.uid == "LaserStone")
        {
            var stone = prefab.AddComponent<LaserStoneScript>();
            stone.spriteSpeel = Obj("Laser", prefab);
            stone.spriteSpeel.AddComponent<Collider2D>();
            stone.spriteSpeel.AddComponent<LaserScript>().particleLasca = Obj("ParticleLasca", stone.spriteSpeel).AddComponent<ParticleSystem>();
            stone.counterPositionUn = Digit("CounterUn", prefab);
            stone.counterPositionDez = Digit("CounterDez", prefab);
            stone.counter = digits;
        }
        return prefab;
    }

    /// <summary>
    /// Used both for the PowerFan item's prefab and for the level's tower.
    /// </summary>
    static PowerFanScript Fan(GameObject go, GameObject[] digits)
    {
        go.AddComponent<AreaEffector2D>();
        go.AddComponent<Animator>();
        var fan = go.AddComponent<PowerFanScript>();
        fan.counterPositionUn = Digit("CounterUn", go);
        fan.counterPositionDez = Digit("CounterDez", go);
        fan.spriteSpeel = Obj("SpriteSpeel", go);
        fan.counter = digits;
        return fan;
    }

    /// <summary>
    /// The SpriteRenderer starts with no sprite.
    /// </summary>
    static GameObject Digit(string name, GameObject parent)
    {
        GameObject digit = Obj(name, parent);
        digit.AddComponent<SpriteRenderer>();
        return digit;
    }

    /// <summary>
    /// Step 1 starts shown and steps 2 to 6 start hidden.
    /// </summary>
    static firstTutorial Tutorial(string name)
    {
        var tutorial = Obj(name).AddComponent<firstTutorial>();
        tutorial.passo1 = Obj("Passo1", tutorial.gameObject);
        tutorial.passo2 = Obj("Passo2", tutorial.gameObject, false);
        tutorial.passo3 = Obj("Passo3", tutorial.gameObject, false);
        tutorial.passo4 = Obj("Passo4", tutorial.gameObject, false);
        tutorial.passo5 = Obj("Passo5", tutorial.gameObject, false);
        tutorial.passo6 = Obj("Passo6", tutorial.gameObject, false);
        return tutorial;
    }
}
