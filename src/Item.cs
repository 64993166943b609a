/// <summary>
/// An item. Copies made from the item templates each get their own generated id.
/// </summary>
public class Item : UnityEngine.Object
{
    public const float SellFraction = 0.5f;

    public ItemType itemType;
    public string uniqueID = "";
    public ShortGuid generatedUniqueId = ShortGuid.NewGuid();
    public string DisplayName = "";
    public string itemDesc = "";
    public int BaseCost;

    /// <summary>
    /// A trader pays only a fraction of what he asks.
    /// </summary>
    public virtual int GetBaseCost(bool selling)
    {
        return selling ? Utility.RoundToInt(BaseCost * SellFraction) : BaseCost;
    }

    public virtual int GetCost(bool selling, bool includeCondition)
    {
        return GetBaseCost(selling);
    }

    protected override UnityEngine.Object CloneObject()
    {
        Item copy = (Item)base.CloneObject();
        copy.generatedUniqueId = ShortGuid.NewGuid();
        return copy;
    }
}
