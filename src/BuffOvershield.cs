using UnityEngine;

/// <summary>
/// A shield that takes damage before HP does; it ends when used up or when its rounds run out.
/// </summary>
public class BuffOvershield : BaseBuff
{
    public float ShieldAmount { get; private set; }

    public BuffOvershield(BaseClass target, BaseClass caster, int duration, float amount) : base(target, caster, duration)
    {
        ShieldAmount = amount;
    }

    public override bool Expired
    {
        get { return base.Expired || ShieldAmount <= 0f; }
    }

    public override float AbsorbDamage(float dmg)
    {
        float absorbed = Mathf.Min(ShieldAmount, dmg);
        ShieldAmount -= absorbed;
        return dmg - absorbed;
    }
}
