public class WeaponEquipment : Equipment
{
    public int AtkPower;

    public string GetWeaponTypeDisplay()
    {
        throw new System.NotImplementedException();
    }
}
