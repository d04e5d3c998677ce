using System;
using UnityEngine;

/// <summary>
/// The shop's items, set in the scene, with the count owned of each.
/// </summary>
public class ShopHandler : MonoBehaviour
{
    public Item[] items;

    [Serializable]
    public class Item
    {
        public string name;
        public int count;
    }

    public int countitems()
    {
        int total = 0;
        foreach (Item item in items)
        {
            total += item.count;
        }
        return total;
    }
}
