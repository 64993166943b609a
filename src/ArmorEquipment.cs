public class ArmorEquipment : Equipment
{
    public int Def;

    public string GetArmorTypeDisplay()
    {
        throw new System.NotImplementedException();
    }
}
