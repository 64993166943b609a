/// <summary>
/// Three rows of combat position, from top to bottom.
/// </summary>
public enum CombatPositionRow
{
    TOP,
    MIDDLE,
    BOTTOM
}
