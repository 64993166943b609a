/// <summary>
/// Campaign presets, with Custom for options set by hand.
/// </summary>
public enum DifficultyPresetEnum
{
    Adventurer,
    BattleHardened,
    Warlord,
    Custom
}
