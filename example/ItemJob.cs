/*
 * Shows both item description panels for one item as seen by a fresh Valkyrie, who may be wearing
 * a second item. It prints each child of the panels: the text when the child has a TextMeshPro
 * label, otherwise whether the child is active.
 */
using System;
using TMPro;
using UnityEngine;

/// <summary>
/// J4: both item panels for an item against what a Valkyrie wears.
/// </summary>
public static class ItemJob
{
    public static int Run(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: item <item id> [worn item id] [buy]");
            return 2;
        }
        // "buy" is only recognised as the last argument. With "item X buy", args[1] is "buy", so
        // the check below skips equipping a worn item.
        bool buy = args[args.Length - 1] == "buy";
        Host.StartGame();
        Valkyrie hero = GearJob.NewHero();
        if (args.Length > 1 && args[1] != "buy")
        {
            hero.EquippedGear.EquipItem(DynamicDataManager.Instance.LootManager.GetCopyOfItem(args[1]) as Equipment);
        }
        foreach (GameObject panel in ShowPanels(DynamicDataManager.Instance.LootManager.GetCopyOfItem(args[0]), hero, buy))
        {
            Console.WriteLine(panel.name + ":");
            // Inactive children are included and the panel root itself is skipped. Line breaks in
            // texts are written as \n so each child takes one output line.
            foreach (Transform child in panel.GetComponentsInChildren<Transform>(true))
            {
                TextMeshProUGUI text = child.GetComponent<TextMeshProUGUI>();
                if (child != panel.transform)
                {
                    Console.WriteLine("  " + child.name + (text != null ? ": " + text.text.Replace("\n", "\\n") : child.gameObject.activeSelf ? " (shown)" : " (hidden)"));
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Both panels from their prefabs, set to the item; the hover shows the buying price when buy.
    /// </summary>
    public static GameObject[] ShowPanels(Item item, PlayerBaseClass character, bool buy)
    {
        ItemDescriptionCondensedHover hover = UnityEngine.Object.Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/Inventory/ItemDescriptionCondensedHover.prefab")).GetComponent<ItemDescriptionCondensedHover>();
        // The hover shows the sell price unless buy is set.
        hover.ShowingSellPrice = !buy;
        hover.SetItem(item, character);
        ItemDescriptionDetailsComponent details = UnityEngine.Object.Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/Inventory/ItemDescriptionDetailsComponent.prefab")).GetComponent<ItemDescriptionDetailsComponent>();
        details.SetItem(item, character);
        return new[] { hover.gameObject, details.gameObject };
    }
}
