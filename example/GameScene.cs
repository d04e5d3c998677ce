/*
 * Builds the game's whole object tree in code. It empties Engine.scene, makes a canvas object with
 * a behind and a front child, adds the game's behaviours to the canvas and its children, and links
 * their fields to each other and to child objects. Last, it adds each button's OnClick listeners.
 * Nothing runs here: Start and Update come only from later calls to Engine.Frame, so every field
 * must be linked before the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

// The game's scene as Unity would load it, built in code, with the buttons' OnClick lists.
public class GameScene
{
    /// <summary>
    /// Panels move between these two children; the start and the tests read a panel's parent
    /// against them to tell whether it is in front.
    /// </summary>
    public GameObject behind, front, scorepanel;
    public menu menu;
    public coinhandler coinhandler;
    public UpgradeHandler upgradehandler;
    public totalclicks totalclicks;
    public totalseconds totalseconds;
    public clicktext clicktext;
    public destroyit coin;
    public destroyitWow wow;
    public Button menuButton, helpButton, scoreButton, shibeButton;

    public GameScene()
    {
        // Objects from an earlier GameScene then get no more frames, so a test can build a new
        // scene in the middle of a run.
        Engine.scene.Clear();
        // The GameObject constructor adds each new object to Engine.scene.
        var canvas = new GameObject();
        behind = Child(canvas);
        front = Child(canvas);

        menu = canvas.AddComponent<menu>();
        menu.behind = behind;
        menu.front = front;
        menu.menupanel = Child(behind);
        menu.menubutton = Child(canvas);
        menu.playsymbol = Child(behind);
        menu.pausesymbol = Child(menu.menubutton);
        menu.helppanel = Child(behind);
        menu.helpoverlay = Child(canvas);
        menuButton = Press(menu.menubutton, menu.pressed);
        helpButton = Press(Child(canvas), menu.showhelp);

        var scorebutton = canvas.AddComponent<scorebutton>();
        scorebutton.behind = behind;
        scorebutton.front = front;
        // The scene and the score button share one panel object.
        scorebutton.scorepanel = scorepanel = Child(behind);
        scoreButton = Press(Child(canvas), scorebutton.pressed);
        totalclicks = scorepanel.AddComponent<totalclicks>();
        totalclicks.totalclickstext = Label(scorepanel);
        totalseconds = scorepanel.AddComponent<totalseconds>();
        totalseconds.totalsecondstext = Label(scorepanel);

        var shophandler = canvas.AddComponent<ShopHandler>();
        // The counts add up to 3 in countitems. So an "itemcountc" upgrade at level 1 gives 1 + 3
        // = 4 coins a click, which is what the purchase test checks.
        shophandler.items = new[] { new ShopHandler.Item { name = "Bone", count = 1 }, new ShopHandler.Item { name = "Ball", count = 2 } };
        coinhandler = canvas.AddComponent<coinhandler>();
        coinhandler.shophandler = shophandler;
        upgradehandler = Child(canvas).AddComponent<UpgradeHandler>();
        upgradehandler.shophandler = shophandler;
        upgradehandler.coinhandler = coinhandler;
        // The two handlers point at each other. CheckCoinUpgrades runs from coinhandler's Start
        // and reads upgradehandler.upgrades, so both links must exist before the first frame.
        coinhandler.upgradehandler = upgradehandler;
        upgradehandler.buy = canvas.AddComponent<AudioSource>();
        // The gain types are the strings that CheckCoinUpgrades switches on. An unknown string
        // adds no gain.
        upgradehandler.upgrades = new[] { Upgrade("Paw", 10, "itemcountc"), Upgrade("Treat", 25, "itemcounts"), Upgrade("Bark", 50, "percentc"), Upgrade("Nap", 100, "percents") };
        // This template is itself in Engine.scene. Object.Instantiate copies it with its children
        // and points the copy's fields at the copied parts.
        var prefab = new GameObject();
        var script = prefab.AddComponent<UpgradeScript>();
        script.thisButton = prefab.AddComponent<Button>();
        script.icon = Child(prefab).AddComponent<Image>();
        script.name = Label(prefab);
        script.description = Label(prefab);
        script.price = Label(prefab);
        script.count = Label(prefab);
        script.gain = Label(prefab);
        // Copies start with this text. The tests expect it to stay for a gain type that has no
        // text of its own.
        script.gain.text = "+0";
        upgradehandler.buttonupgrade = prefab;

        var shibe = Child(canvas);
        shibe.AddComponent<shibePlayer>().googleAnalytics = shibe.AddComponent<GoogleAnalyticsV3>();
        clicktext = Child(canvas).AddComponent<clicktext>();
        clicktext.clicktext1 = clicktext.gameObject.AddComponent<Text>();
        // The tests expect four frames to raise the text 0.4 and fade it to 0.8 alpha, which is
        // 0.1 and 0.05 a frame.
        clicktext.pace = 0.1f;
        clicktext.fadepace = 0.05f;
        coin = Child(canvas).AddComponent<destroyit>();
        // With a Rigidbody2D, Engine.Frame pulls the coin down whenever the body is not kinematic.
        coin.gameObject.AddComponent<Rigidbody2D>();
        wow = Child(canvas).AddComponent<destroyitWow>();
        // A default Color has alpha 0, so the wow text starts unseen.
        wow.gameObject.AddComponent<Text>().color = new Color();
        wow.timeToDestroy = 1;
        // Press runs listeners in the order they were added: the coin goes in first, then the
        // effects are reset.
        shibeButton = Press(shibe, coinhandler.click);
        shibeButton.onClick.AddListener(clicktext.ResetColor);
        shibeButton.onClick.AddListener(coin.Reset);
        shibeButton.onClick.AddListener(wow.Reset);
    }

    static GameObject Child(GameObject parent)
    {
        var child = new GameObject();
        child.transform.SetParent(parent.transform);
        return child;
    }

    static Text Label(GameObject parent) => Child(parent).AddComponent<Text>();

    static Button Press(GameObject owner, System.Action call)
    {
        var button = owner.AddComponent<Button>();
        button.onClick.AddListener(call);
        return button;
    }

    /// <summary>
    /// The price starts equal to cost and coststart. The gain type doubles as the description.
    /// </summary>
    static UpgradeHandler.Upgrade Upgrade(string name, double cost, string gaintype) =>
        new UpgradeHandler.Upgrade { name = name, description = gaintype, cost = cost, coststart = cost, gaintype = gaintype, image = new Sprite() };
}
