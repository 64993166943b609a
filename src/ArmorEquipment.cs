/// <summary>
/// Equipment with an integer Def and a type name displayed with " Armor" appended, for example
/// "Leather Armor".
/// </summary>
public class ArmorEquipment : Equipment
{
    public int Def;
    public string ArmorType = "";

    public string GetArmorTypeDisplay()
    {
        return ArmorType + " Armor";
    }
}
