/// <summary>
/// A player skill with id SweepingSpear, shown as "Sweeping Spear".
/// </summary>
public class AbilitySweepingSpear : PlayerSkill
{
    public AbilitySweepingSpear(BaseClass caster) : base(caster)
    {
        IdName = "SweepingSpear";
        Name = "Sweeping Spear";
    }
}
