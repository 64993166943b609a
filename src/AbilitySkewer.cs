/// <summary>
/// A player skill whose id and display name are both Skewer.
/// </summary>
public class AbilitySkewer : PlayerSkill
{
    public AbilitySkewer(BaseClass caster) : base(caster)
    {
        IdName = "Skewer";
        Name = "Skewer";
    }
}
