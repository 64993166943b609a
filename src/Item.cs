/// <summary>
/// An item. Copies made from the item templates each get their own generated id.
/// </summary>
public class Item : UnityEngine.Object
{
    public ItemType itemType;
    public string uniqueID = "";
    public ShortGuid generatedUniqueId = ShortGuid.NewGuid();
    public string DisplayName = "";
    public string itemDesc = "";
    public int BaseCost;

    public virtual int GetBaseCost(bool selling)
    {
        throw new System.NotImplementedException();
    }

    public virtual int GetCost(bool selling, bool includeCondition)
    {
        throw new System.NotImplementedException();
    }
}
