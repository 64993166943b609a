/// <summary>
/// Whether iron man mode is on; DifficultyOptions starts it OFF.
/// </summary>
public enum IronManMode
{
    OFF,
    ENABLED
}
