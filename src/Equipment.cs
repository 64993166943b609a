using System.Collections.Generic;

/// <summary>
/// An item that can be worn.
/// </summary>
public class Equipment : Item
{
    public ItemDurability Durability = new ItemDurability();
    public string TurnIntoThisWhenBroken = "";

    public string ItemRarityWithColors
    {
        get { throw new System.NotImplementedException(); }
    }

    public string ItemNameWithColors
    {
        get { throw new System.NotImplementedException(); }
    }

    public bool HasResist(ResistType resist)
    {
        throw new System.NotImplementedException();
    }

    public bool HasVulnerability(ResistType resist)
    {
        throw new System.NotImplementedException();
    }

    public bool HasImmunity(ResistType resist)
    {
        throw new System.NotImplementedException();
    }

    public float GetSubStatModifier(CharacterEnums.CharacterSubStats subStat)
    {
        throw new System.NotImplementedException();
    }

    public bool TakeDamage(float dmg)
    {
        throw new System.NotImplementedException();
    }

    public void DestroyItem(BaseClass owner)
    {
        throw new System.NotImplementedException();
    }

    public string GetFormattedDetailsText(Equipment compareTo)
    {
        throw new System.NotImplementedException();
    }
}
