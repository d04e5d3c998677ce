/*
 * Creates one upgrade button under this object for each entry in upgrades. Every frame it enables
 * or disables each button by comparing the upgrade's cost with the coin total, and it handles
 * purchases. buttonUpgrades is filled in Start in the same order as upgrades, so Update and
 * UpdateUpgrade pair them by the shared counter index. A purchase spends coins, raises the
 * upgrade's count and cost, refreshes every button's labels and saves the new values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeHandler : MonoBehaviour
{
    public ShopHandler shophandler;
    public coinhandler coinhandler;
    public GameObject[] buttonUpgrades;
    /// <summary>
    /// Shared loop index that Start, Update and UpdateUpgrade each reset to zero before their loop;
    /// it carries no meaning between calls.
    /// </summary>
    int counter;
    public AudioSource buy;
    /// <summary>
    /// Upgrade is a class, so Purchase changes these entries in place, and Update and UpdateUpgrade
    /// read the new cost and count from them.
    /// </summary>
    public Upgrade[] upgrades;
    public GameObject buttonupgrade;

    [Serializable]
    public class Upgrade
    {
        public string name;
        public Sprite image;
        public double cost;
        public double coststart;
        public double gain;
        public int count;
        public string description;
        public string gaintype;
    }

    void Start()
    {
        // Sized to match upgrades so each button sits at the same index as its Upgrade; Update
        // relies on this pairing.
        buttonUpgrades = new GameObject[upgrades.Length];
        counter = 0;
        foreach (Upgrade item in upgrades)
        {
            GameObject currentupgrade = Instantiate(buttonupgrade);
            buttonUpgrades[counter] = currentupgrade;
            UpgradeScript upgr = currentupgrade.GetComponent<UpgradeScript>();
            currentupgrade.transform.SetParent(transform);
            upgr.name.text = item.name;
            upgr.description.text = item.description;
            upgr.price.text = coinhandler.KMBMaker(item.cost);
            upgr.count.text = item.count.ToString();
            // The gain label depends on gaintype; the item-count types show the shop item count
            // times this upgrade's count, e.g. 5 items at count 3 gives +15/s, and an unknown
            // gaintype leaves the prefab's label as it is.
            switch (item.gaintype)
            {
                case "itemcounts":
                    upgr.gain.text = "+" + shophandler.countitems() * item.count + "/s";
                    break;
                case "itemcountc":
                    upgr.gain.text = "+" + shophandler.countitems() * item.count+ "/c";
                    break;
                case "percentc":
                    upgr.gain.text = "+2%/ to coins/c";
                    break;
                case "percents":
                    upgr.gain.text = "+2%/ to coin/s";
                    break;
                case "idle5min":
                    upgr.gain.text = "+5 m/lvl";
                    break;
                case "dailybonus100c":
                    upgr.gain.text =  "100x c/lvl";
                    break;
                case "dailybonus100s":
                    upgr.gain.text = "100x s/lvl";
                    break;
                case "idlerate1":
                    upgr.gain.text = "+1% /lvl";
                    break;
                default: break;

            }
            upgr.icon.sprite = item.image;
            transform.localPosition = new Vector3(0, -37, 0);
            upgr.thisButton.transform.localScale = new Vector3(1, 1, 1);
            Upgrade thisItem = item;
            // Each listener captures its own Upgrade, so clicking a button buys the upgrade shown
            // on it.
            upgr.thisButton.onClick.AddListener(() => { Purchase(thisItem); });
            counter++;
        }
    }
    private void Update()
    {
        counter = 0;
        foreach (var item in upgrades)
        {
            // A button is enabled only when totalcoins is at least cost, which is the same test
            // Purchase applies.
            if (item.cost > coinhandler.totalcoins)
            {
                buttonUpgrades[counter].GetComponent<Button>().interactable = false;
            }
            else
            {
                buttonUpgrades[counter].GetComponent<Button>().interactable = true;
            }
            counter++;
        }
    }
    /// <summary>
    /// Refreshes the price, count and gain labels on the existing buttons without rebuilding them;
    /// it repeats the gaintype switch from Start, so the two must be kept alike.
    /// </summary>
    public void UpdateUpgrade()
    {
        counter = 0;
        foreach (Upgrade item in upgrades)
        {
            UpgradeScript upgr = buttonUpgrades[counter].GetComponent<UpgradeScript>();
            upgr.price.text = coinhandler.KMBMaker(item.cost);
            upgr.count.text = item.count.ToString();
            switch (item.gaintype) {
                case "itemcounts":
                    upgr.gain.text = "+" + shophandler.countitems() * item.count + "/s";
                    break;
                case "itemcountc":
                    upgr.gain.text = "+" + shophandler.countitems() * item.count + "/c";
                    break;
                case "percentc":
                    upgr.gain.text = "+2%/ to coins/c";
                    break;
                case "percents":
                    upgr.gain.text = "+2%/ to coin/s";
                    break;
                case "idle5min":
                    upgr.gain.text = "+5 m/lvl";
                    break;
                case "dailybonus100c":
                    upgr.gain.text = "100x c/lvl";
                    break;
                case "dailybonus100s":
                    upgr.gain.text = "100x s/lvl";
                    break;
                case "idlerate1":
                    upgr.gain.text = "+1% /lvl";
                    break;
                default: break;

            }
            counter++;
        }
    }

    void Purchase(Upgrade bought)
    {
        // When coins fall short nothing changes, not even the sound.
        if (coinhandler.totalcoins >= bought.cost)
        {
            buy.Play();
            coinhandler.totalcoins -= bought.cost;
            bought.count++;
            // New cost is (coststart × 2.4^(count−1))^1.3; with coststart 10 and count 2 this
            // gives 24, then about 62. Both powers are computed in float.
            double temp = bought.coststart * Mathf.Pow(2.4F, bought.count-1);
            temp = Mathf.Pow((float)temp, 1.3F);
            bought.cost = temp;

            UpdateUpgrade();
            // Save keys are built from the upgrade name, so two upgrades with the same name would
            // overwrite each other's saved count and cost.
            PlayerPrefs.SetInt(bought.name + "Count", bought.count);
            coinhandler.SetDouble(bought.name + "Cost", bought.cost);
            coinhandler.CheckCoinUpgrades();
        }
    }
}
