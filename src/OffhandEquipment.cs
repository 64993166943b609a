/// <summary>
/// Gear built for OffHand items in Items.json, with a Def value.
/// </summary>
public class OffhandEquipment : Equipment
{
    public int Def;
}
