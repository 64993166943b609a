/*
 * Equips a fresh Valkyrie with the given items, then prints her five slots, the resistances that
 * are set and every sub-stat modifier. It then damages her gear in steps of 5 until some slot's
 * item changes. For each changed slot it reports whether the old item went to the party inventory
 * as it was or in its broken form, and it prints the slots again.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// J3: a new Valkyrie with a default weapon wears the given items until the gear breaks.
/// </summary>
public static class GearJob
{
    public const string DefaultWeapon = "TrainingSpear";
    /// <summary>
    /// Fixed slot order; the before array and the reports below are indexed by it.
    /// </summary>
    private static readonly ItemType[] Slots = { ItemType.Armor, ItemType.Weapon, ItemType.Accessory, ItemType.Head, ItemType.OffHand };

    /// <summary>
    /// The class sets no default weapon, so the host gives one before Init.
    /// </summary>
    public static Valkyrie NewHero()
    {
        Valkyrie hero = new Valkyrie();
        hero.DefaultWeapon = DefaultWeapon;
        hero.Init(true, "", "", -1);
        return hero;
    }

    public static int Run(string[] args)
    {
        Host.StartGame();
        Valkyrie hero = NewHero();
        EquippedGear gear = hero.EquippedGear;
        foreach (string id in args)
        {
            // An id that yields no Equipment is passed on as null. EquipItem's return value
            // decides between Equipped and Refused.
            bool worn = gear.EquipItem(DynamicDataManager.Instance.LootManager.GetCopyOfItem(id) as Equipment);
            Console.WriteLine((worn ? "Equipped " : "Refused ") + id);
        }
        PrintSlots(gear);
        foreach (ResistType resist in Enum.GetValues<ResistType>())
        {
            // Only resist types with at least one flag set are printed.
            if (gear.AreWeResistant(resist) || gear.AreWeVulnerable(resist) || gear.AreWeImmune(resist))
            {
                Console.WriteLine(resist + ": resistant " + gear.AreWeResistant(resist) + ", vulnerable " + gear.AreWeVulnerable(resist) + ", immune " + gear.AreWeImmune(resist));
            }
        }
        foreach (CharacterEnums.CharacterSubStats stat in Enum.GetValues<CharacterEnums.CharacterSubStats>())
        {
            Console.WriteLine("Sub-stat " + stat + ": " + gear.GetSubStatModifier(stat));
        }
        Item[] before = Array.ConvertAll(Slots, gear.GetEquippedItem);
        int hits = 0;
        // Items are compared by reference, so the loop stops after the first hit that leaves any
        // slot holding a different object; e.g. hits 4 means 20 damage in all.
        while (Array.TrueForAll(Slots, s => (object)gear.GetEquippedItem(s) == before[Array.IndexOf(Slots, s)]))
        {
            gear.OnDamageGear(5f);
            hits++;
        }
        Console.WriteLine("Broke after " + hits + " hits of 5:");
        for (int i = 0; i < Slots.Length; i++)
        {
            Equipment old = before[i] as Equipment;
            if ((object)gear.GetEquippedItem(Slots[i]) == old)
            {
                continue;
            }
            List<Item> inventory = PartyManager.Instance.Inventory;
            // An old item still found by reference in the inventory went there whole. Otherwise
            // the inventory item whose uniqueID equals the old item's TurnIntoThisWhenBroken is
            // reported as its broken form.
            string went = inventory.Exists(it => (object)it == old) ? "the party inventory" : "its broken form " + inventory.Find(it => it.uniqueID == old.TurnIntoThisWhenBroken).DisplayName + " (party inventory)";
            if (Slots[i] == ItemType.Weapon)
            {
                // An emptied weapon slot is refilled, and WeaponItem is read again to name the
                // replacement.
                went += "; the slot falls back to a new " + gear.WeaponItem.DisplayName;
            }
            Console.WriteLine("  " + Slots[i] + " " + old.DisplayName + " went to " + went);
        }
        PrintSlots(gear);
        return 0;
    }

    private static void PrintSlots(EquippedGear gear)
    {
        foreach (ItemType slot in Slots)
        {
            Equipment item = gear.GetEquippedItem(slot) as Equipment;
            Console.WriteLine("  " + slot + ": " + (item == null ? "-" : item.DisplayName + " (" + item.Durability.DurabilityDisplay + ", id " + item.generatedUniqueId + ")"));
        }
    }
}
