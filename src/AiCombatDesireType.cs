/// <summary>
/// The two kinds of AI desire: attacking a unit or buffing one.
/// </summary>
public enum AiCombatDesireType
{
    AttackUnit,
    BuffUnit
}
