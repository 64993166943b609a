/// <summary>
/// Three encounter difficulty levels; DifficultyOptions defaults to Normal.
/// </summary>
public enum EncounterDifficultyMode
{
    Easy,
    Normal,
    Hard
}
