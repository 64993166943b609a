/// <summary>
/// An effect on a character that lasts a number of rounds; a debuff names the status it puts on.
/// </summary>
public class BaseBuff
{
    public BaseClass Target { get; private set; }
    public BaseClass Caster { get; private set; }
    public int Duration { get; private set; }
    public int RoundsLeft { get; protected set; }
    public bool IsDebuff { get; protected set; }
    public ResistType DebuffType { get; protected set; } = ResistType.NONE;

    public BaseBuff(BaseClass target, BaseClass caster, int duration)
    {
        Target = target;
        Caster = caster;
        Duration = RoundsLeft = duration;
    }

    public virtual bool Expired
    {
        get { return RoundsLeft <= 0; }
    }

    public virtual void OnNewRound()
    {
        RoundsLeft--;
    }

    /// <summary>
    /// Returns the damage left after this buff has taken its part.
    /// </summary>
    public virtual float AbsorbDamage(float dmg)
    {
        return dmg;
    }
}
