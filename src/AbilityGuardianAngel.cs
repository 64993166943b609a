/// <summary>
/// A player skill with id GuardianAngel, shown as "Guardian Angel".
/// </summary>
public class AbilityGuardianAngel : PlayerSkill
{
    public AbilityGuardianAngel(BaseClass caster) : base(caster)
    {
        IdName = "GuardianAngel";
        Name = "Guardian Angel";
    }
}
