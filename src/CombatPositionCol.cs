/// <summary>
/// Three columns of combat position, from front to back.
/// </summary>
public enum CombatPositionCol
{
    FRONT,
    MIDDLE,
    BACK
}
