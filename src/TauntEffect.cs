/// <summary>
/// A taunt on an enemy: who taunted it and within what range the taunt holds.
/// </summary>
public class TauntEffect
{
    public CustomAbility.EffectTypeEnum.EffectType Type { get; private set; }
    public BaseClass TauntedBy { get; private set; }
    public int Range { get; private set; }

    public TauntEffect(CustomAbility.EffectTypeEnum.EffectType type, BaseClass tauntedBy, int range)
    {
        Type = type;
        TauntedBy = tauntedBy;
        Range = range;
    }
}
