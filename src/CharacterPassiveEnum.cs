/// <summary>
/// Passives a character can have, with NONE for no passive.
/// </summary>
public enum CharacterPassiveEnum
{
    NONE,
    VismyrsProtection
}
