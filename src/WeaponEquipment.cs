/// <summary>
/// Gear built for Weapon items; WeaponAttack adds its AtkPower to damage.
/// </summary>
public class WeaponEquipment : Equipment
{
    public int AtkPower;
    public string WeaponType = "";

    public string GetWeaponTypeDisplay()
    {
        return WeaponType;
    }
}
