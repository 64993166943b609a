/// <summary>
/// The kinds of item, from wearable slots to miscellaneous.
/// </summary>
public enum ItemType
{
    Armor,
    Weapon,
    Accessory,
    Head,
    OffHand,
    Ring,
    Misc
}
