/// <summary>
/// Holds the enum of character sub-stats that equipment modifiers are keyed by.
/// </summary>
public static class CharacterEnums
{
    public enum CharacterSubStats
    {
        HP,
        MaxHP,
        AttackPower,
        Defense,
        Evasion,
        Speed
    }
}
