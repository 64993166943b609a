/// <summary>
/// Three class archetypes: offense, defense and support.
/// </summary>
public enum ClassArchetype
{
    OFFENSE,
    DEFENSE,
    SUPPORT
}
