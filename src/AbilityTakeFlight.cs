/// <summary>
/// A player skill with id TakeFlight, shown as "Take Flight".
/// </summary>
public class AbilityTakeFlight : PlayerSkill
{
    public AbilityTakeFlight(BaseClass caster) : base(caster)
    {
        IdName = "TakeFlight";
        Name = "Take Flight";
    }
}
