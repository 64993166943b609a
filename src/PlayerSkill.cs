/// <summary>
/// A skill of a player character, passing its caster to BaseSkill.
/// </summary>
public class PlayerSkill : BaseSkill
{
    public PlayerSkill(BaseClass caster) : base(caster)
    {
    }
}
