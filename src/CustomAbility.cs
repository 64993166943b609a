/// <summary>
/// Nests the effect types an ability can have: damage, heal, taunt and knockback.
/// </summary>
public class CustomAbility
{
    public class EffectTypeEnum
    {
        public enum EffectType
        {
            Damage,
            Heal,
            Taunt,
            Knockback
        }
    }
}
