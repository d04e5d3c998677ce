/*
 * These xUnit tests each build a new GameScene in the constructor, after clearing PlayerPrefs and
 * setting the time scale back to 1. Each test drives the scene by pressing buttons and playing
 * frames of 0.125 s. They check coins, texts, panel parents, active flags and the time scale. The
 * tests expect the game to start each scene paused with the help shown, so most tests press help
 * to resume.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps static state (the scene, PlayerPrefs, Time), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    GameScene scene;
    Text wow;

    public GameTests()
    {
        // The click and second counters are kept in PlayerPrefs, so they start from zero only
        // after this clear.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        scene = new GameScene();
        wow = scene.wow.GetComponent<Text>();
    }

    static void Frames(int count)
    {
        // Eight frames make one second of unscaled time.
        for (var i = 0; i < count; i++) Engine.Frame(0.125f);
    }

    static Transform Parent(GameObject panel) => panel.transform.parent;

    UpgradeScript Button(int index) => scene.upgradehandler.buttonUpgrades[index].GetComponent<UpgradeScript>();

    [Fact]
    public void ShibeEarnsAClickAndStartsItsEffects()
    {
        Frames(1);
        // After the first frame the help is up and time is stopped, so help is pressed to resume
        // before the click.
        scene.helpButton.Press();
        scene.shibeButton.Press();
        Frames(1);
        Assert.Equal((1, "000000001"), (scene.coinhandler.totalcoins, scene.totalclicks.totalclickstext.text));
        // One frame after the click the text has lost one fade step: 1 − 0.05 = 0.95. The wow text
        // has been reset to full alpha.
        Assert.Equal((0.95f, 1f), (scene.clicktext.clicktext1.color.a, wow.color.a));
        // One frame of gravity at 0.125 s already moves the coin below 0.
        Assert.True(scene.coin.transform.position.y < 0);
    }

    [Fact]
    public void StartBuildsAButtonPerUpgradeWithItsTexts()
    {
        // The list has nine gain types, and the last is unknown to the game.
        var types = new[] { "itemcounts", "itemcountc", "percentc", "percents", "idle5min", "dailybonus100c", "dailybonus100s", "idlerate1", "other" };
        scene.upgradehandler.upgrades = types.Select(t => new UpgradeHandler.Upgrade { name = t, description = t, cost = 1500, count = 2, gaintype = t }).ToArray();
        Frames(1);
        var buttons = types.Select((t, i) => Button(i)).ToArray();
        Assert.Equal(types, buttons.Select(b => b.name.text));
        Assert.Equal(types, buttons.Select(b => b.description.text));
        // A cost of 1500 is shortened to "1.5K" by KMBMaker.
        Assert.All(buttons, b => Assert.Equal(("1.5K", "2", scene.upgradehandler.transform), (b.price.text, b.count.text, b.transform.parent)));
        Assert.Equal(new[] { "+6/s", "+6/c", "+2%/ to coins/c", "+2%/ to coin/s", "+5 m/lvl", "100x c/lvl", "100x s/lvl", "+1% /lvl", "+0" }, buttons.Select(b => b.gain.text));
        // Start computes the gains: 1 + 6 a click and 6 a second, each raised by 2% a level.
        Assert.Equal(7.28, scene.coinhandler.coinsperclick, 9);
        // With two levels, each percent factor is 1 + 0.02 × 2 = 1.04. So 7 × 1.04 = 7.28 and 6 ×
        // 1.04 = 6.24, compared to nine decimals.
        Assert.Equal(6.24, scene.coinhandler.coinspersecond, 9);
    }

    [Fact]
    public void PurchaseSpendsRaisesThePriceAndSaves()
    {
        scene.coinhandler.totalcoins = 25;
        Frames(1);
        // At 25 coins the 10 and 25 upgrades are enabled and the 50 and 100 ones are not, so a
        // price equal to the balance still counts as affordable.
        Assert.Equal(new[] { true, true, false, false }, scene.upgradehandler.buttonUpgrades.Select(b => b.GetComponent<Button>().interactable));
        var paw = scene.upgradehandler.upgrades[0];
        scene.coinhandler.totalcoins = 100;
        Button(0).thisButton.Press();
        // The price of 10 comes off 100. The buy sound plays.
        Assert.Equal((90, 1, true), (scene.coinhandler.totalcoins, paw.count, scene.upgradehandler.buy.isPlaying));
        Assert.Equal(("19.95", "1", "+3/c"), (Button(0).price.text, Button(0).count.text, Button(0).gain.text));
        // The cost is saved as a round-trip string, so parsing it gives back exactly the cost in
        // memory.
        Assert.Equal((1, paw.cost), (PlayerPrefs.GetInt("PawCount"), double.Parse(PlayerPrefs.GetString("PawCost"))));
        // The new gain works out to 1 + 3 × 1 = 4 a click.
        Assert.Equal(4, scene.coinhandler.coinsperclick);
        // Still enabled from the last frame, but the balance no longer covers the price.
        scene.coinhandler.totalcoins = 10;
        Button(0).thisButton.Press();
        Assert.Equal((10, 1), (scene.coinhandler.totalcoins, paw.count));
        scene.coinhandler.totalcoins = 20;
        Button(0).thisButton.Press();
        // 20 covers the price of 19.95, so this second buy goes through and the cost rises again.
        Assert.Equal(62.3, paw.cost, 1);
    }

    [Fact]
    public void KMBMakerShortensEachRange()
    {
        var amounts = new[] { 19.952, 20, 1500, 2000000, 3250000000 };
        // The format rounds to two decimals and drops trailing zeros, so 19.952 gives "19.95" and
        // 20 gives "20".
        Assert.Equal(new[] { "19.95", "20", "1.5K", "2M", "3.25B" }, amounts.Select(scene.coinhandler.KMBMaker));
    }

    [Fact]
    public void SecondsEarnAndCountOnlyWhileTheGameRuns()
    {
        // A level of 1 on Treat gives countitems 3 × 1 = 3 coins a second, once Start has run.
        scene.upgradehandler.upgrades[1].count = 1;
        Frames(17);
        // The game is paused from the first frame, so these frames add no time.
        Assert.Equal((0, "00000 s"), (scene.coinhandler.totalcoins, scene.totalseconds.totalsecondstext.text));
        scene.helpButton.Press();
        Frames(17);
        // Seventeen running frames are 2.125 s, which is two whole seconds: 2 × 3 = 6 coins and
        // two seconds counted.
        Assert.Equal((6, "00002 s"), (scene.coinhandler.totalcoins, scene.totalseconds.totalsecondstext.text));
    }

    [Fact]
    public void MenuAndHelpPauseAndResume()
    {
        var (menu, behind, front) = (scene.menu, scene.behind.transform, scene.front.transform);
        Frames(1);
        Assert.Equal((0, menu.helpoverlay.transform), (Time.timeScale, Parent(menu.helppanel)));
        scene.helpButton.Press();
        // Pressing help sends the help panel back behind and restarts time.
        Assert.Equal((1, behind), (Time.timeScale, Parent(menu.helppanel)));
        scene.menuButton.Press();
        // Opening the menu pauses the game, shows its panel in front and puts the play symbol on
        // the menu button.
        Assert.Equal((0, true, front, menu.menubutton.transform), (Time.timeScale, menu.menupanel.activeSelf, Parent(menu.menupanel), Parent(menu.playsymbol)));
        scene.helpButton.Press();
        // Pressing help while the menu is open closes the menu panel back behind.
        Assert.Equal((false, behind), (menu.menupanel.activeSelf, Parent(menu.menupanel)));
        scene.helpButton.Press();
        scene.menuButton.Press();
        scene.menuButton.Press();
        Assert.Equal((1, false, menu.menubutton.transform), (Time.timeScale, menu.menupanel.activeSelf, Parent(menu.pausesymbol)));

        scene = new GameScene();
        Frames(1);
        // A rebuilt scene in the same run, with PlayerPrefs kept, is expected to run with the help
        // hidden after its first frame.
        Assert.Equal((1, scene.behind.transform), (Time.timeScale, Parent(scene.menu.helppanel)));
    }

    [Fact]
    public void ScoreButtonTogglesThePanel()
    {
        Frames(1);
        scene.scoreButton.Press();
        Assert.Equal((true, scene.front.transform), (scene.scorepanel.activeSelf, Parent(scene.scorepanel)));
        scene.scoreButton.Press();
        Assert.Equal((false, scene.behind.transform), (scene.scorepanel.activeSelf, Parent(scene.scorepanel)));
    }

    [Fact]
    public void ClickTextRisesFadesAndResets()
    {
        Frames(4);
        // This is four steps of pace 0.1 and fadepace 0.05, even though the game is paused after
        // the first frame.
        Assert.Equal(0.4f, scene.clicktext.transform.position.y, 5);
        Assert.Equal(0.8f, scene.clicktext.clicktext1.color.a, 5);
        scene.clicktext.ResetColor();
        Assert.Equal(1, scene.clicktext.clicktext1.color.a);
    }

    [Fact]
    public void CoinFallsFromResetUntilBelowMinusFifteen()
    {
        Frames(4);
        // Before any Reset, the coin is expected not to move.
        Assert.Equal(0, scene.coin.transform.position.y);
        scene.helpButton.Press();
        scene.coin.Reset();
        // These 24 running frames are three seconds of falling.
        Frames(24);
        var y = scene.coin.transform.position.y;
        Frames(4);
        // Once the coin is below −15 it becomes kinematic and no longer moves.
        Assert.Equal((true, y), (scene.coin.rb.isKinematic, scene.coin.transform.position.y));
        Assert.True(y < -15);
    }

    [Fact]
    public void WowTextHidesAfterItsTimeOfRunningGame()
    {
        Frames(1);
        scene.wow.Reset();
        // These frames pass while the game is paused, so the wow text keeps full alpha.
        Frames(16);
        Assert.Equal(1, wow.color.a);
        scene.helpButton.Press();
        Frames(4);
        scene.wow.Reset();
        // A timeToDestroy of 1 is eight running frames: after seven frames it still shows, and the
        // eighth hides it.
        Frames(7);
        Assert.Equal(1, wow.color.a);
        Frames(1);
        Assert.Equal(0, wow.color.a);
    }
}
