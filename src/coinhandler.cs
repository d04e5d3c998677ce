using UnityEngine;

/// <summary>
/// The game's coin purse: the balance and the coins a click and a second that the upgrades give.
/// </summary>
public class coinhandler : MonoBehaviour
{
    public UpgradeHandler upgradehandler;
    public ShopHandler shophandler;
    public double totalcoins;
    public double coinsperclick;
    public double coinspersecond;
    float secondtimer;

    void Start()
    {
        CheckCoinUpgrades();
    }

    // Each whole second of scaled game time adds the gain a second, so a pause earns nothing.
    void Update()
    {
        secondtimer += Time.deltaTime;
        while (secondtimer >= 1)
        {
            secondtimer -= 1;
            totalcoins += coinspersecond;
            PlayerPrefs.SetInt("Stats.Totalseconds", PlayerPrefs.GetInt("Stats.Totalseconds") + 1);
        }
    }

    // Called by the shibe's button.
    public void click()
    {
        totalcoins += coinsperclick;
        PlayerPrefs.SetInt("Stats.Totalclicks", PlayerPrefs.GetInt("Stats.Totalclicks") + 1);
    }

    // Shortens an amount to at most two decimals: 19.95, 1.5K, 2M, 3.25B.
    public string KMBMaker(double num)
    {
        if (num >= 1000000000) return (num / 1000000000).ToString("0.##") + "B";
        if (num >= 1000000) return (num / 1000000).ToString("0.##") + "M";
        if (num >= 1000) return (num / 1000).ToString("0.##") + "K";
        return num.ToString("0.##");
    }

    // PlayerPrefs has no doubles, so the value is saved as its round-trip string.
    public void SetDouble(string key, double value)
    {
        PlayerPrefs.SetString(key, value.ToString("R"));
    }

    // Recomputes the gains from the upgrade levels, as the upgrades' gain texts tell.
    public void CheckCoinUpgrades()
    {
        coinsperclick = 1;
        coinspersecond = 0;
        double clickpercent = 1;
        double secondpercent = 1;
        foreach (UpgradeHandler.Upgrade item in upgradehandler.upgrades)
        {
            switch (item.gaintype)
            {
                case "itemcountc":
                    coinsperclick += shophandler.countitems() * item.count;
                    break;
                case "itemcounts":
                    coinspersecond += shophandler.countitems() * item.count;
                    break;
                case "percentc":
                    clickpercent += 0.02 * item.count;
                    break;
                case "percents":
                    secondpercent += 0.02 * item.count;
                    break;
                default: break;
            }
        }
        coinsperclick *= clickpercent;
        coinspersecond *= secondpercent;
    }
}
