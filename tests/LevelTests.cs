/*
 * Drives level scenes through GameTest's frame stepping, taps and direct trigger contacts. It
 * checks the item carousel, placement on place areas, reuse of falling objects, collectors and
 * timed items, end-of-level rewards and star tiers, scene navigation and tutorial steps. The
 * helpers at the top look objects up again on every access, so they always see the scene that was
 * loaded last. Items are granted through the inventory before Play. Each test starts from its own
 * empty PlayerPrefs file, so gold, stars and unlocks begin fresh.
 */
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Not cached, because each Play or scene load replaces these objects.
    /// </summary>
    static FindScriptsInScene Canvas => Find<FindScriptsInScene>("Canvas");
    static MenuManager Menu => Find<MenuManager>("GameManager");
    static GameplayManager Gameplay => Find<GameplayManager>("GameManager");

    /// <summary>
    /// FindObjectsOfType returns only active objects, so hidden falling objects drop out of this
    /// count.
    /// </summary>
    static int Count(string tag) => Object.FindObjectsOfType<Collider2D>().Count(c => c.tag == tag);

    /// <summary>
    /// The other object is found by name at call time; with several clones of one name,
    /// GameObject.Find returns just one of them.
    /// </summary>
    static void Touch(GameObject trigger, string other) => Program.Touch(trigger, Find(other));

    static void Own(params string[] uids)
    {
        // Refill(1, false) adds one of each item, which is what makes it appear in the carousel.
        foreach (string uid in uids)
            Item(uid).Refill(1, false);
    }

    /// <summary>
    /// Places the item chosen by that many presses of the right arrow on the place area at x.
    /// </summary>
    static GameObject Place(int rightPresses, float x)
    {
        // Zero presses keeps the carousel's first item, the Balaio in these levels. The carousel
        // does not reset between calls, so a second Place(1, …) moves one further on.
        for (int i = 0; i < rightPresses; i++)
            Canvas.pressRightButton();
        Tap(x, 0f);
        Transform grid = Find<Transform>("Grid");
        // The placed object becomes the last child of Grid; this assumes the tap really placed
        // something.
        return grid.GetChild(grid.childCount - 1).gameObject;
    }

    static void Finish(string level, int gold)
    {
        Play(level);
        // goldCollected is set after the first frame and just before the final panel, so the
        // result is judged on exactly this amount.
        Gameplay.goldCollected = gold;
        Menu.showFinalPanel();
    }

    static ulong FailedCount()
    {
        ulong count = 0;
        // Returns whatever the callback has written by the time FetchEvent returns; the tests only
        // compare values before and after a failed level.
        PlayGamesPlatform.Instance.Events.FetchEvent(DataSource.ReadCacheOrNetwork, GPGSIds.event_quantidade_de_failed, (s, e) => count = e.CurrentCount);
        return count;
    }

    [Fact]
    public void CarouselShowsOwnedItemsAndWrapsAround()
    {
        Own("PowerFan", "LaserStone");
        Play("level4");
        // With extra items owned the left selector shows; level5 with only the default item hides
        // it.
        Assert.NotNull(Find("ButtonSelectLeft"));
        Assert.Equal("Balaio", Find<Image>("ButtonSelector").sprite.name);
        Assert.Equal("Rank1", Find<Image>("iconLevel").sprite.name);
        Assert.Equal("5", Text("CapacityText"));
        Assert.False(Find<Image>("TimeBadge").enabled);
        // Each right press moves one item, and the badges switch from capacity for the basket to
        // time for timed items.
        Canvas.pressRightButton();
        Assert.Equal("PowerFan", Find<Image>("ButtonSelector").sprite.name);
        Assert.Equal("5s", Text("TimeText"));
        Assert.False(Find<Image>("CapacityBadge").enabled);
        Canvas.pressRightButton();
        // Three items loop as Balaio, PowerFan, LaserStone: the third right press wraps to Balaio,
        // and a left press from there wraps to LaserStone.
        Canvas.pressRightButton();
        Assert.Equal("Balaio", Find<Image>("ButtonSelector").sprite.name);
        Canvas.pressLeftButton();
        Assert.Equal("LaserStone", Find<Image>("ButtonSelector").sprite.name);
        // Selecting shows that item's name and model, removes the other model and raises the
        // Lembrete1 flag.
        Canvas.pressSelectedButton();
        Assert.Equal("Laser Stone", Text("textNameObject"));
        Assert.NotNull(Find("LaserStone"));
        Assert.Null(Find("PowerFan"));
        Assert.True(Find<Animator>("Lembrete1").GetBool("active"));
    }

    [Fact]
    public void PlaceAreasTakeAndGiveBackPlacesWithinTheLimit()
    {
        Play("level5");
        Assert.Null(Find("ButtonSelectLeft"));
        // The first item at x 0 lands at z 1, leaves 1 of level5's two places and hides
        // PlaceArea1's sprite.
        GameObject placed = Place(0, 0f);
        Assert.Equal("Balaio(Clone)", placed.name);
        Assert.Equal(new Vector3(0f, 0f, 1f), placed.transform.position);
        Assert.Equal("1", Text("LimitValue"));
        Assert.False(Find<SpriteRenderer>("PlaceArea1").enabled);
        // The area at x -3 places its item turned 180 degrees about y.
        Assert.True(Place(0, -3f).transform.rotation == Quaternion.Euler(0f, -180f, 0f));
        Assert.Equal("0", Text("LimitValue"));
        // With no places left, the start button replaces the selectors. A tap at x 3 only flags
        // SlotValue and places nothing, as Grid still has 2 children.
        Assert.NotNull(Find("ButtonStart"));
        Assert.Null(Find("ButtonsSelectors"));
        Tap(3f, 0f);
        Assert.True(Find<Animator>("SlotValue").GetBool("active"));
        Assert.Equal(2, Find<Transform>("Grid").childCount);
        // Tapping a filled area takes its item back: the object is deactivated, one place returns,
        // and the selectors replace start.
        Tap(0f, 0f);
        Assert.Equal("1", Text("LimitValue"));
        Assert.False(placed.activeSelf);
        Assert.NotNull(Find("ButtonsSelectors"));
        Assert.Null(Find("ButtonStart"));
        // The returned place can then be spent at x 3.
        Tap(3f, 0f);
        Assert.Equal("0", Text("LimitValue"));
    }

    [Fact]
    public void StartRemovesTheBarrierAndHidesEmptyPlaceAreas()
    {
        Play("level5");
        Place(0, 0f);
        // Start removes BarreiraDeStart and the empty PlaceArea0 within a frame, while PlaceArea1,
        // which holds the item, stays.
        Canvas.start();
        Frames(1);
        Assert.True(Gameplay.started);
        Assert.Null(Find("BarreiraDeStart"));
        Assert.Null(Find("PlaceArea0"));
        Assert.NotNull(Find("PlaceArea1"));
        // The filled area still gives its place back after start.
        Tap(0f, 0f);
        Assert.Equal("1", Text("LimitValue"));
    }

    [Fact]
    public void FallingObjectsAreReusedThenHiddenAndTheLastCountEndsTheLevel()
    {
        Play("level1");
        // By 0.2 s level1 has spawned 3 gold, 2 terrain and 1 diamond.
        Wait(0.2f);
        Assert.Equal(3, Count("Gold"));
        Assert.Equal(2, Count("Terrain"));
        Assert.Equal(1, Count("Diamond"));
        GameObject spawner = Find("SpawnObjects");
        GameObject gold = Find("Gold(Clone)");
        gold.transform.position = new Vector3(0f, -6f, 0f);
        // Three touches below the spawner send the coin back to y 5 each time, and the fourth
        // hides it; terrain is hidden already on its third touch.
        for (int i = 0; i < 3; i++)
            Program.Touch(spawner, gold);
        Assert.Equal(new Vector3(0f, 5f, 0f), gold.transform.position);
        Program.Touch(spawner, gold);
        Assert.False(gold.activeSelf);
        GameObject terrain = Find("Terrain(Clone)");
        for (int i = 0; i < 3; i++)
            Program.Touch(spawner, terrain);
        Assert.False(terrain.activeSelf);
        Assert.Equal(4, Find<GenerateCoinsScript>("SpawnObjects").objectsInitial);
        Touch(spawner, "Diamond(Clone)");
        Touch(spawner, "Diamond(Clone)");
        Touch(spawner, "Gold(Clone)");
        // The game over panel waits for the very last of these four touches.
        Assert.Null(Find("PanelGameOver"));
        Touch(spawner, "Gold(Clone)");
        Assert.NotNull(Find("PanelGameOver"));

        // A level of 5 gold and 1 diamond: the spawned half, rounded up, and its reuses make 6.
        PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
        // Boot is called directly, unlike Play, so the amounts can be changed before any frame has
        // run.
        EngineHost.Boot("level1");
        var odd = Find<GenerateCoinsScript>("SpawnObjects");
        odd.qntGold = 5;
        odd.qntDiamond = 1;
        Wait(0.2f);
        Assert.Equal(3, Count("Gold"));
        Assert.Equal(1, Count("Diamond"));
        // Each name is touched until no active object of it is left, so coins that come back are
        // touched again.
        foreach (string falling in new[] { "Gold(Clone)", "Diamond(Clone)" })
            while (Find(falling) != null)
                Touch(odd.gameObject, falling);
        Assert.Equal(6, odd.objectsInitial);
        Assert.NotNull(Find("PanelGameOver"));
    }

    [Fact]
    public void TappingGoldCountsItAndSendsTheCoinBackOrRemovesIt()
    {
        Play("level1");
        Wait(0.2f);
        Tap(0f, 5f);
        Assert.Equal(1, Gameplay.goldCollected);
        Assert.Equal("1", Text("NumberCollectObjectiveGoldFix"));
        Assert.True(Find<Animator>("Smoke0").GetBool("active"));
        // The tapped coin is sent back up, leaving exactly one body at y 6.
        Assert.Single(Object.FindObjectsOfType<Rigidbody2D>(), b => b.transform.position.y == 6f);
        Tap(0f, 5f);
        Tap(0f, 5f);
        Assert.Equal(3, Gameplay.goldCollected);
        Assert.Equal("0", Text("NumberCollectObjectiveGoldFix"));
        // Gold drops from 3 to 2 objects, so this tap removes a coin instead of sending it back.
        Tap(0f, 6f);
        Assert.Equal(2, Count("Gold"));
    }

    [Fact]
    public void CollectorTakesUpToItsCapacityThenShowsFull()
    {
        Play("level5");
        GameObject collector = Place(0, 0f);
        Canvas.start();
        Wait(0.2f);
        // Five contacts of any kind fill the basket's capacity of 5, but only the three gold raise
        // goldCollected and play the coin particles.
        for (int i = 0; i < 3; i++)
            Touch(collector, "Gold(Clone)");
        Touch(collector, "Terrain(Clone)");
        Touch(collector, "Diamond(Clone)");
        Assert.Equal(3, Gameplay.goldCollected);
        Assert.True(collector.GetComponentInParent<pegadorDeCoisasScript>().particleCoin.isPlaying);
        Assert.NotNull(Find("Effector"));
        // Once full, a gold contact is not counted: Effector is gone and isFull is set.
        Touch(collector, "Gold(Clone)");
        Assert.Equal(3, Gameplay.goldCollected);
        Assert.Null(Find("Effector"));
        Assert.True(collector.GetComponent<Animator>().GetBool("isFull"));
    }

    [Fact]
    public void FanAndLaserCountDownFromTheirFirstContactAndTurnOff()
    {
        Own("PowerFan", "LaserStone");
        Play("level5");
        // One press from the Balaio reaches PowerFan, and the next Place's press reaches
        // LaserStone.
        GameObject fan = Place(1, -3f);
        GameObject stone = Place(1, 0f);
        Canvas.start();
        Wait(0.2f);
        var fanScript = fan.GetComponent<PowerFanScript>();
        // The fan at x -3 has its counter turned 180 degrees about y as well.
        Assert.True(fanScript.counterPositionUn.transform.rotation == Quaternion.Euler(0f, 180f, 0f));
        // The first gold contact starts the fan's 5 s count, shown as units 5 and tens 0.
        Touch(fan, "Gold(Clone)");
        Assert.Equal("5", fanScript.counterPositionUn.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("0", fanScript.counterPositionDez.GetComponent<SpriteRenderer>().sprite.name);
        GameObject beam = stone.GetComponent<LaserStoneScript>().spriteSpeel;
        GameObject terrain = Find("Terrain(Clone)");
        // The beam touching terrain plays its chip particles and moves the terrain to y 6.
        Program.Touch(beam, terrain);
        Assert.True(beam.GetComponent<LaserScript>().particleLasca.isPlaying);
        Assert.Equal(new Vector3(0f, 6f, 0f), terrain.transform.position);
        // At 2.5 s after first contact the display reads 3 and the effector still works. At 5.5 s
        // the effector, animator and sprite are off and it reads 0.
        Wait(2.5f);
        Assert.Equal("3", fanScript.counterPositionUn.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(fan.GetComponent<AreaEffector2D>().enabled);
        Wait(3f);
        Assert.False(fan.GetComponent<AreaEffector2D>().enabled);
        Assert.False(fan.GetComponent<Animator>().enabled);
        Assert.False(fanScript.spriteSpeel.activeSelf);
        Assert.Equal("0", fanScript.counterPositionUn.GetComponent<SpriteRenderer>().sprite.name);
        // The beam is still on at 5.5 s and off by 6.5 s.
        Assert.True(beam.activeSelf);
        Wait(1f);
        Assert.False(beam.activeSelf);
        // The PowerFanTower already in the scene keeps its own time of 10, apart from the placed
        // fan's 5.
        Assert.Equal(10, Find<PowerFanScript>("PowerFanTower").time);
    }

    [Fact]
    public void MagnetCountsDownFromItsFirstGoldOnly()
    {
        Own("Magnetow");
        Play("level5");
        GameObject magnet = Place(1, 0f);
        Canvas.start();
        Wait(0.2f);
        var script = magnet.GetComponent<MagnetConstScript>();
        // Terrain leaves the magnet idle with its collider. The first gold removes the collider
        // and starts the display at 4.
        Touch(magnet, "Terrain(Clone)");
        Assert.NotNull(magnet.GetComponent<Collider2D>());
        Touch(magnet, "Gold(Clone)");
        Assert.Null(magnet.GetComponent<Collider2D>());
        Assert.Equal("4", script.counterPositionUn.GetComponent<SpriteRenderer>().sprite.name);
        Wait(1.5f);
        // A second gold 1.5 s later does not restart the count, which reads 3 rather than 4.
        Touch(magnet, "Gold(Clone)");
        Assert.Equal("3", script.counterPositionUn.GetComponent<SpriteRenderer>().sprite.name);
        // By 4.5 s after the first gold the attraction is off and the collision object has no
        // collider.
        Wait(3f);
        Assert.False(script.attraction.activeSelf);
        Assert.Null(script.collisionObject.GetComponent<Collider2D>());
    }

    [Fact]
    public void TeleporterAndPlatformMoveThings()
    {
        Play("level1");
        Wait(0.2f);
        GameObject gold = Find("Gold(Clone)");
        Touch(Find("Teleporter"), "Gold(Clone)");
        Assert.Equal(new Vector3(-5f, 4f, 0f), gold.transform.position);
        Assert.Equal(new Vector2(1f, 0f), gold.GetComponent<Rigidbody2D>().velocity);
        // The platform is sampled at 0, 0.5 and 1.5 s: first further right, then back to the left.
        Transform platform = Find<Transform>("Platform");
        float start = platform.position.x;
        Wait(0.5f);
        float right = platform.position.x;
        Assert.True(right > start);
        Wait(1f);
        Assert.True(platform.position.x < right);
    }

    [Fact]
    public void WinningShowsTheResultPaysTheRewardAndUnlocksTheNextLevel()
    {
        // Two gold is level1's one-star threshold. It pays 100 into the gold currency, stores 1
        // star for index 0 and unlocks index 1.
        Finish("level1", 2);
        Assert.NotNull(Find("PanelGameWins"));
        Assert.NotNull(Find("DisplaysCurrencys"));
        Assert.Equal("2", Text("NumberCollectObjectiveGold"));
        Assert.Equal("2", Text("GoldText"));
        Assert.Equal("6", Text("TotalGoldText"));
        Assert.Equal("Level 1", Text("LevelNumberText"));
        Assert.Equal("Stars1", Find<Image>("StarsIcon").sprite.name);
        Assert.Equal("100", Text("CoinConversionResultText"));
        Assert.Equal(100, Gold.amount);
        Assert.Equal(1, Pack.GetPropertyValue("star", 0));
        Assert.False(Pack.levels[1].locked);
    }

    [Fact]
    public void StarTiersPayTheRiseAndAReplayPaysWhatItShows()
    {
        // Gold runs 110 after two stars, then +25 on reaching three stars though 20 is shown, then
        // +5 on a same-star replay, 140 in all.
        Finish("level1", 3);
        Assert.Equal("110", Text("CoinConversionResultText"));
        Finish("level1", 4);
        Assert.Equal("20", Text("CoinConversionResultText"));
        Assert.Equal(110 + 5 + 20, Gold.amount);
        Finish("level1", 4);
        Assert.Equal("5", Text("CoinConversionResultText"));
        Assert.Equal(135 + 5, Gold.amount);
        Assert.Equal(3, Pack.GetPropertyValue("star", 0));

        // level2 adds 210 on its first win and the shown 60 on its second, 410 in all.
        Finish("level2", 3);
        Finish("level2", 5);
        Assert.Equal("60", Text("CoinConversionResultText"));
        Assert.Equal(140 + 200 + 10 + 60, Gold.amount);
        Finish("level3", 6);
        Assert.Equal("390", Text("CoinConversionResultText"));
        // After wins on level1 to level3, four levels are open, 46 fewer than the whole pack.
        Assert.Equal(Pack.levels.Count, Pack.levels.Count(l => !l.locked) + 46);
    }

    [Fact]
    public void LosingShowsTheGoldEachStarNeedsAndCountsTheEvent()
    {
        ulong before = FailedCount();
        // One gold is under the 2, 3 and 4 needed for the three stars, so the level fails. It
        // raises the failed event by one, pays nothing and keeps index 1 locked.
        Finish("level1", 1);
        Assert.NotNull(Find("PanelGameOver"));
        Assert.Null(Find("PanelGameWins"));
        Assert.Equal("2", Text("numberGoldStar1"));
        Assert.Equal("3", Text("numberGoldStar2"));
        Assert.Equal("4", Text("numberGoldStar3"));
        Assert.Equal(before + 1, FailedCount());
        Assert.Equal(0, Gold.amount);
        Assert.True(Pack.levels[1].locked);
    }

    [Fact]
    public void AfterALevelRestartAdvanceOrGoBackToTheMenu()
    {
        Play("level3");
        // restart reloads level3 after two frames, while advancedLevel reaches level4 after one.
        Canvas.restart();
        Frames(2);
        Assert.Equal("level3", Scene);
        Canvas.advancedLevel();
        Frames(1);
        Assert.Equal("level4", Scene);
        // From level50, advanceLevel goes back to the main menu.
        Play("level50");
        Menu.advanceLevel();
        Frames(1);
        Assert.Equal("MainMenu", Scene);
        Play("level3");
        Canvas.loadMenu();
        Frames(1);
        Assert.Equal("MainMenu", Scene);
        Play("level3");
        // Before start, resetLevelButton goes to the menu with music playing; after start it
        // reloads level3 in its unstarted state.
        Find<restartButton>("RestartButton").resetLevelButton();
        Frames(1);
        Assert.Equal("MainMenu", Scene);
        Assert.True(Find<AudioSource>("MusicSound").isPlaying);
        Play("level3");
        Canvas.start();
        Find<restartButton>("RestartButton").resetLevelButton();
        Frames(2);
        Assert.Equal("level3", Scene);
        Assert.False(Gameplay.started);
    }

    [Fact]
    public void TutorialsFollowThePlayersSteps()
    {
        Play("level1");
        // Selecting shows Passo2, and each tap at x 0 advances one step, with Passo4 gone once
        // Passo5 appears.
        Canvas.pressSelectedButton();
        Assert.NotNull(Find("Passo2"));
        Tap(0f, 0f);
        Assert.NotNull(Find("Passo3"));
        Tap(0f, 0f);
        Assert.NotNull(Find("Passo4"));
        Tap(0f, 0f);
        Assert.NotNull(Find("Passo5"));
        Assert.Null(Find("Passo4"));

        // level2 opens on the start button, and the first gold tap removes Passo1.
        Play("level2");
        Assert.NotNull(Find("ButtonStart"));
        Assert.Null(Find("ButtonsSelectors"));
        Wait(0.1f);
        Tap(0f, 5f);
        Assert.Null(Find("Passo1"));

        // Without PowerFan, level3 shows Passo1. With it owned, Passo1 is skipped and placing the
        // fan goes straight to Passo3.
        Play("level3");
        Assert.NotNull(Find("Passo1"));
        Assert.Null(Find("Passo2"));
        Own("PowerFan");
        Play("level3");
        Assert.Null(Find("Passo1"));
        Place(1, 0f);
        Assert.NotNull(Find("Passo3"));
        Assert.Null(Find("Passo2"));
    }
}
