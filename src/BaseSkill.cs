/// <summary>
/// A skill a character can use in combat, with its ranges, targeting rules and cooldown.
/// </summary>
public class BaseSkill
{
    public BaseClass Caster { get; private set; }
    public string Name { get; protected set; } = "";
    public string IdName { get; protected set; } = "";
    public string Description { get; protected set; } = "";
    public int Range { get; protected set; } = 1;
    public int MinRange { get; protected set; } = 1;
    public int Cooldown { get; protected set; }
    /// <summary>
    /// Use sets this to Cooldown, OnNewRound counts it down and StartNewCombatEncounter resets it
    /// to 0.
    /// </summary>
    public int RoundsTillUsable { get; set; }
    public bool CanTargetSelf { get; protected set; }
    public bool CanTargetEmptyCell { get; protected set; }
    public bool PreventMovement { get; protected set; }
    public float DesireToUseBonus { get; protected set; }
    public bool Learned { get; set; }

    public BaseSkill(BaseClass caster)
    {
        Caster = caster;
    }

    public virtual bool CheckIfCanAiTarget(BaseClass target)
    {
        // Dead targets never qualify, and the caster qualifies only when CanTargetSelf is set.
        return target.IsAlive && (CanTargetSelf || target != Caster);
    }

    public virtual void Use(Cell targetCell)
    {
        // The base version only starts the cooldown. With Cooldown 2, the skill is usable again
        // after two rounds.
        RoundsTillUsable = Cooldown;
    }
}
