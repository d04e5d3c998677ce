// The start, in Unity's place: builds the scene, plays frames, and presses buttons by command.
using System;
using UnityEngine;
using UnityEngine.UI;

// One frame is an eighth of a second of unscaled time. For example, "wait 1" plays 8 frames and
// "wait 0.3" gives Math.Round(2.4) = 2 frames.
const float frame = 0.125f;
var scene = new GameScene();
var menu = scene.menu;
// This first frame runs every Start, which sets the gains from the upgrade levels, before anything
// is printed.
Engine.Frame(frame);
Show();
// The loop ends when input ends, that is, when ReadLine gives null.
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // The list is read again for each command, because it exists only after the first frame.
    var buttons = scene.upgradehandler.buttonUpgrades;
    // A press plays one frame. Only "wait" changes the count, and a zero or negative wait plays
    // none.
    var frames = 1;
    switch (words.Length > 0 ? words[0] : "")
    {
        case "shibe": scene.shibeButton.Press(); break;
        // N counts from 1. A number out of range, or text that is not a number, falls through to
        // the usage line.
        case "buy" when words.Length > 1 && int.TryParse(words[1], out var n) && n >= 1 && n <= buttons.Length:
            buttons[n - 1].GetComponent<Button>().Press();
            break;
        case "menu": scene.menuButton.Press(); break;
        case "help": scene.helpButton.Press(); break;
        case "score": scene.scoreButton.Press(); break;
        case "wait" when words.Length > 1 && float.TryParse(words[1], out var seconds):
            frames = (int)Math.Round(seconds / frame);
            break;
        default:
            Console.WriteLine($"commands: shibe | buy N (1-{buttons.Length}) | menu | help | score | wait SECONDS");
            // Continue skips the frames and the Show.
            continue;
    }
    for (var i = 0; i < frames; i++) Engine.Frame(frame);
    Show();
}

void Show()
{
    var coins = scene.coinhandler;
    Console.WriteLine($"coins {coins.KMBMaker(coins.totalcoins)}");
    var i = 0;
    foreach (var button in scene.upgradehandler.buttonUpgrades)
    {
        var upgrade = button.GetComponent<UpgradeScript>();
        Console.WriteLine($"  {++i}. {upgrade.name.text}: price {upgrade.price.text}, level {upgrade.count.text}, gain {upgrade.gain.text}, {(upgrade.thisButton.interactable ? "enabled" : "disabled")}");
    }
    Console.WriteLine($"stats: {scene.totalclicks.totalclickstext.text} clicks, {scene.totalseconds.totalsecondstext.text}");
    // The help counts as shown while its panel hangs under the help overlay, and the game counts
    // as paused while the time scale is zero.
    Console.WriteLine($"game {(Time.timeScale == 0 ? "paused" : "running")}; menu panel {Panel(menu.menupanel)}; help {(menu.helppanel.transform.parent == menu.helpoverlay.transform ? "shown" : "hidden")}; score panel {Panel(scene.scorepanel)}");
    Console.WriteLine($"click text alpha {Alpha(scene.clicktext.clicktext1)} at y {scene.clicktext.transform.position.y:0.##}; wow text alpha {Alpha(scene.wow.GetComponent<Text>())}; coin at y {scene.coin.transform.position.y:0.##}");
}

// Gives the panel's active flag, and "in front" when the panel's parent is the front object.
string Panel(GameObject panel) => (panel.activeSelf ? "shown" : "hidden") + (panel.transform.parent == scene.front.transform ? " in front" : "");

// What is drawn: an alpha that has faded below zero shows as zero.
string Alpha(Text text) => Math.Max(0, text.color.a).ToString("0.##");
