/// <summary>
/// A player skill whose id and display name are both Aegis.
/// </summary>
public class AbilityAegis : PlayerSkill
{
    public AbilityAegis(BaseClass caster) : base(caster)
    {
        IdName = "Aegis";
        Name = "Aegis";
    }
}
