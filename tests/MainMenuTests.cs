/*
 * Drives the MainMenu scene through MainMenuManager and a few button components. It checks
 * first-run routing, one panel at a time, level loading against unlocks, item descriptions,
 * purchases, upgrades, progress reset, the shop opened from a level, and the two outside links.
 * Gold is refilled directly, so each test controls the balance around each price exactly. The link
 * test reads the host's OpenURL lines from captured Console output.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    static MainMenuManager Menu => Find<MainMenuManager>("MenuManager");

    [Fact]
    public void FirstRunOpensLevel1AndLaterArrivalsStayOnTheMenu()
    {
        // The mark is left unset on both boots. The first goes to level1, and the second, with the
        // same prefs, stays on the menu, so the first visit recorded the mark.
        Play("MainMenu", firstRun: true);
        Assert.Equal("level1", Scene);
        Play("MainMenu", firstRun: true);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void MenuPanelsShowOneAtATime()
    {
        Play("MainMenu");
        // Each show call hides the previous panel. Inventory also brings the gold display and the
        // menu's own back button, not the back-to-level one.
        Menu.showSelectionLevelPanel();
        Assert.NotNull(Find("SelectionLevelPanel"));
        Assert.Null(Find("MainMenuPanel"));
        Menu.showInventoryPanel();
        Assert.NotNull(Find("InventoryPanel"));
        Assert.NotNull(Find("DisplayGold"));
        Assert.NotNull(Find("BackButtonInventory"));
        Assert.Null(Find("BackButtonToLevelInventory"));
        Assert.Null(Find("SelectionLevelPanel"));
        Menu.showMainMenuPanel();
        Assert.NotNull(Find("MainMenuPanel"));
        Assert.Null(Find("InventoryPanel"));
        Assert.Null(Find("DisplayGold"));
        Menu.showOptionsPanel();
        Assert.NotNull(Find("OptionsPanel"));
        Assert.Null(Find("MainMenuPanel"));
    }

    [Fact]
    public void LevelSelectionLoadsUnlockedLevelsOnly()
    {
        Play("MainMenu");
        // On fresh prefs, index 1 is locked and leaves the scene on MainMenu, while index 0 loads
        // level1; GotoGame loads level7 by its scene name.
        Menu.GotoSubLevel(Pack, 1);
        Frames(1);
        Assert.Equal("MainMenu", Scene);
        Menu.GotoSubLevel(Pack, 0);
        Frames(1);
        Assert.Equal("level1", Scene);
        Play("MainMenu");
        Menu.GotoGame("level7");
        Frames(1);
        Assert.Equal("level7", Scene);
    }

    [Fact]
    public void ItemDescriptionShowsPriceWhenNotOwnedAndUpgradeCostWhenOwned()
    {
        Play("MainMenu");
        Menu.showInventoryPanel();
        // PowerFan is not owned: the panel shows the 150 price and 5 s time, no capacity, upgrade
        // or rank, and only its own model.
        Menu.showDescriptionObjectPanel("PowerFan");
        Assert.Same(Item("PowerFan").icon, Find<Image>("iconObject").sprite);
        Assert.Equal("Power Fan", Text("textNameObject"));
        Assert.Equal("5s", Text("NumberTimeText"));
        Assert.False(Find<Text>("NumberCapacityText").enabled);
        Assert.Equal("150", Text("priceText"));
        Assert.Null(Find("UpgradeButton"));
        Assert.Null(Find("RankIcon"));
        Assert.NotNull(Find("PowerFan"));
        Assert.Null(Find("Balaio"));

        // Balaio is owned from the start, so it shows capacity 5, the 100 upgrade cost and
        // LevelsIcon[1] as its rank, with no buy button.
        Menu.showDescriptionObjectPanel("Balaio");
        Assert.Equal("5", Text("NumberCapacityText"));
        Assert.False(Find<Text>("NumberTimeText").enabled);
        Assert.Equal("100", Text("UpgradeCost"));
        Assert.Null(Find("BuyButton"));
        Assert.Same(Menu.LevelsIcon[1], Find<Image>("RankIcon").sprite);
        Assert.NotNull(Find("Balaio"));
        Assert.Null(Find("PowerFan"));
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenThereIsEnoughGold()
    {
        Play("MainMenu");
        Menu.showInventoryPanel();
        Menu.showDescriptionObjectPanel("PowerFan");
        // 149 is one short of 150, so nothing is bought and the gold display is flagged; one more
        // coin makes exactly 150, which is spent in full.
        Gold.Refill(149, false);
        Menu.checkPurchaseGold();
        Assert.Equal(0, Item("PowerFan").amount);
        Assert.True(Find<Animator>("DisplayGold").GetBool("active"));
        Gold.Refill(1, false);
        Menu.checkPurchaseGold();
        Assert.Equal(1, Item("PowerFan").amount);
        Assert.Equal(0, Gold.amount);
        Assert.NotNull(Find("UpgradeButton"));
        Assert.NotNull(Find("LevelIconPowerFan"));

        // The Magnetow shop button works against 200 the same way: 199 stays untouched, and 200
        // buys it and leaves 0.
        var button = Find<purchaseButtonManager>("ShopButtonMagnetow");
        Gold.Refill(199, false);
        button.checkPurchaseGold();
        Assert.Equal(0, Item("Magnetow").amount);
        Assert.Equal(199, Gold.amount);
        Gold.Refill(1, false);
        button.checkPurchaseGold();
        Assert.Equal(1, Item("Magnetow").amount);
        Assert.Equal(0, Gold.amount);
        Assert.NotNull(Find("LevelIconMagnetow"));
    }

    [Fact]
    public void UpgradesGoFromRank1To3AtTheirPricesAndRaiseTheStat()
    {
        Play("MainMenu");
        Menu.showInventoryPanel();
        Menu.showDescriptionObjectPanel("Balaio");
        // 99 is short of 100, so rank stays 1. With 201 more, 300 in all, rank 2 costs 100 and
        // leaves 200, capacity goes 5 to 7 and the next cost shows 200.
        Gold.Refill(99, false);
        Menu.upgradeButton();
        Assert.Equal(1, Item("Balaio").GetPropertyValue("SetLevel"));
        Gold.Refill(201, false);
        Menu.upgradeButton();
        Assert.Equal(2, Item("Balaio").GetPropertyValue("SetLevel"));
        Assert.Equal(7, Item("Balaio").GetPropertyValue("Capacity"));
        Assert.Equal(200, Gold.amount);
        Assert.Equal("7", Text("NumberCapacityText"));
        Assert.Equal("200", Text("UpgradeCost"));
        // Rank 3 spends the 200 for capacity 9. At rank 3 the upgrade button is gone, and 1000
        // gold buys nothing more.
        Menu.upgradeButton();
        Assert.Equal(3, Item("Balaio").GetPropertyValue("SetLevel"));
        Assert.Equal(9, Item("Balaio").GetPropertyValue("Capacity"));
        Assert.Equal(0, Gold.amount);
        Assert.Null(Find("UpgradeButton"));
        Gold.Refill(1000, false);
        Menu.upgradeButton();
        Assert.Equal(3, Item("Balaio").GetPropertyValue("SetLevel"));
        Assert.Equal(1000, Gold.amount);

        Item("PowerFan").Refill(1, false);
        Menu.showDescriptionObjectPanel("PowerFan");
        // One upgrade raises PowerFan's time from 5 to 7 s.
        Menu.upgradeButton();
        Assert.Equal(7, Item("PowerFan").GetPropertyValue("Time"));
        Assert.Equal("7s", Text("NumberTimeText"));
    }

    [Fact]
    public void ResetProgressBringsEverythingBackAndQuits()
    {
        Play("MainMenu");
        Gold.Refill(500, false);
        Item("PowerFan").Refill(1, false);
        Item("Balaio").SetPropertyValue("SetLevel", 3);
        Pack.UnlockLevel(3);
        Pack.SetPropertyValue("star", 0, 3);
        // resetPrefsButton asks the host to quit. It restores 0 gold, no PowerFan, one Balaio at
        // rank 1, index 3 locked, index 0 open and no stars. The next first-run boot reaches
        // level1 again.
        Menu.showConfirmationPanelForReset();
        Assert.NotNull(Find("ConfirmationPanelForReset"));
        Menu.resetPrefsButton();
        Assert.True(EngineHost.quit);
        Assert.Equal(0, Gold.amount);
        Assert.Equal(0, Item("PowerFan").amount);
        Assert.Equal(1, Item("Balaio").amount);
        Assert.Equal(1, Item("Balaio").GetPropertyValue("SetLevel"));
        Assert.True(Pack.levels[3].locked);
        Assert.False(Pack.levels[0].locked);
        Assert.Equal(0, Pack.GetPropertyValue("star", 0));
        Play("MainMenu", firstRun: true);
        Assert.Equal("level1", Scene);
    }

    [Fact]
    public void ShopFromALevelReturnsToThatLevel()
    {
        Play("level5");
        // showShop reaches MainMenu after two frames with the inventory open and the back-to-level
        // button. backButtonToLevel then returns to level5, and a plain boot of MainMenu no longer
        // opens the inventory.
        Find<FindScriptsInScene>("Canvas").showShop();
        Frames(2);
        Assert.Equal("MainMenu", Scene);
        Assert.NotNull(Find("InventoryPanel"));
        Assert.NotNull(Find("BackButtonToLevelInventory"));
        Assert.Null(Find("BackButtonInventory"));
        Menu.backButtonToLevel();
        Frames(1);
        Assert.Equal("level5", Scene);
        Play("MainMenu");
        Assert.Null(Find("InventoryPanel"));
    }

    [Fact]
    public void LinksOpenTheStudioAndRatingPages()
    {
        Play("MainMenu");
        TextWriter console = Console.Out;
        var output = new StringWriter();
        // The host prints each URL request as an OpenURL line, so Console is captured and the old
        // writer restored even if a call throws.
        Console.SetOut(output);
        try
        {
            Menu.FacebookButton();
            Find<rateScript>("RateButton").showMarketPag();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("OpenURL https://social.example/studio-page/", output.ToString());
        // The rating link is matched only by form: a market details URL whose id has word
        // characters and dots, alone on its line.
        Assert.Matches(new Regex(@"^OpenURL market://details\?id=[\w.]+$", RegexOptions.Multiline), output.ToString());
    }
}
