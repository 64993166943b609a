/*
 * Models a wearable item with durability, rarity, resistances and sub-stat modifiers. Its price
 * can be scaled by the durability left. Damage lowers durability, and a broken piece that names a
 * broken form is destroyed and replaced in the party inventory by a fresh copy of that item.
 * Rarity picks a rich-text colour for names and rarity labels, and the details text colours each
 * line against another piece. Cloning gives the copy its own durability object.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// An item that can be worn.
/// </summary>
public class Equipment : Item
{
    /// <summary>
    /// Indexed by (int)Rarity: one hex colour per ItemRarity member, in declaration order, starting
    /// with Common.
    /// </summary>
    private static readonly string[] RarityColors = { "ffffff", "1eff00", "0070dd", "a335ee", "ff8000" };

    public ItemDurability Durability = new ItemDurability();
    /// <summary>
    /// Item id of the replacement added to the party inventory when this piece breaks; an empty
    /// string means it just breaks.
    /// </summary>
    public string TurnIntoThisWhenBroken = "";
    public ItemRarity Rarity;
    public List<ResistType> Resists = new List<ResistType>();
    public List<ResistType> Vulnerabilities = new List<ResistType>();
    public List<ResistType> Immunities = new List<ResistType>();
    public Dictionary<CharacterEnums.CharacterSubStats, float> SubStatModifiers = new Dictionary<CharacterEnums.CharacterSubStats, float>();

    public string ItemRarityWithColors
    {
        get { return "<color=#" + RarityColors[(int)Rarity] + ">" + Rarity + "</color>"; }
    }

    public string ItemNameWithColors
    {
        get { return "<color=#" + RarityColors[(int)Rarity] + ">" + DisplayName + "</color>"; }
    }

    public bool HasResist(ResistType resist)
    {
        return Resists.Contains(resist);
    }

    public bool HasVulnerability(ResistType resist)
    {
        return Vulnerabilities.Contains(resist);
    }

    public bool HasImmunity(ResistType resist)
    {
        return Immunities.Contains(resist);
    }

    public float GetSubStatModifier(CharacterEnums.CharacterSubStats subStat)
    {
        float value;
        return SubStatModifiers.TryGetValue(subStat, out value) ? value : 0f;
    }

    /// <summary>
    /// The durability left scales what the piece is worth.
    /// </summary>
    public override int GetCost(bool selling, bool includeCondition)
    {
        float cost = GetBaseCost(selling);
        if (includeCondition)
        {
            // Scales by the fraction of durability left: a BaseCost of 100 sold gives 50, and at
            // 30 of 60 durability that becomes 25.
            cost *= Durability.CurrentDurability / Durability.MaxDurability;
        }
        return Utility.RoundToInt(cost);
    }

    /// <summary>
    /// True when this damage breaks it. A piece with a broken form turns into it at once.
    /// </summary>
    public bool TakeDamage(float dmg)
    {
        // Clamped so durability never drops below zero; any damage that leaves it at zero reports
        // a break, even on a piece that was already broken.
        Durability.CurrentDurability = Mathf.Max(0f, Durability.CurrentDurability - dmg);
        if (Durability.CurrentDurability > 0f)
        {
            return false;
        }
        // A piece with no broken form stays in place at zero durability, and only the true result
        // reports the break.
        if (TurnIntoThisWhenBroken != "")
        {
            DestroyItem(null);
        }
        return true;
    }

    public void DestroyItem(BaseClass owner)
    {
        Destroy(this);
        if (TurnIntoThisWhenBroken != "")
        {
            // A fresh copy from the loot manager's templates, put into the party inventory rather
            // than the guild's.
            PartyManager.Instance.AddItemToInventory(DynamicDataManager.Instance.LootManager.GetCopyOfItem(TurnIntoThisWhenBroken), false);
        }
    }

    /// <summary>
    /// One line per sub-stat modifier and resistance, coloured against the compared piece.
    /// </summary>
    public string GetFormattedDetailsText(Equipment compareTo)
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<CharacterEnums.CharacterSubStats, float> mod in SubStatModifiers)
        {
            // With nothing to compare against, the other value equals this one, so the line stays
            // uncoloured.
            float other = compareTo == null ? mod.Value : compareTo.GetSubStatModifier(mod.Key);
            // The format always shows a sign and at most one decimal, so 2.5 gives "+2.5
            // AttackPower" and -3 gives "-3 Defense". Only this piece's modifiers are listed, and
            // a modifier the compared piece lacks counts as 0 there.
            lines.Add(Colored(mod.Value.ToString("+0.#;-0.#") + " " + mod.Key, mod.Value.CompareTo(other)));
        }
        foreach (ResistType resist in Resists)
        {
            // The enum name is lower-cased and then title-cased, so "ABC" reads "Abc".
            string name = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(resist.ToString().ToLower());
            // A resist that the compared piece lacks counts as better, and with no comparison the
            // line stays plain. Resists that only the compared piece has are not listed.
            lines.Add(Colored("Resists " + name, compareTo == null || compareTo.HasResist(resist) ? 0 : 1));
        }
        return string.Join("\n", lines);
    }

    private static string Colored(string line, int comparison)
    {
        // A positive comparison means better than the compared piece and takes the shared
        // better-gear colour; a negative one takes red.
        if (comparison > 0)
        {
            return "<color=#" + Utility.BetterGearColor + ">" + line + "</color>";
        }
        if (comparison < 0)
        {
            return "<color=#cc0000>" + line + "</color>";
        }
        return line;
    }

    protected override UnityEngine.Object CloneObject()
    {
        Equipment copy = (Equipment)base.CloneObject();
        // Only Durability is replaced here, so wear on the copy does not change the original.
        copy.Durability = new ItemDurability { CurrentDurability = Durability.CurrentDurability, MaxDurability = Durability.MaxDurability };
        return copy;
    }
}
