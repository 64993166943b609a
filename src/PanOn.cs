/// <summary>
/// Camera panning choices; SystemOptions keeps one of them as an int.
/// </summary>
public enum PanOn
{
    Always,
    NpcTurn,
    NpcTurnCastOnly,
    Never
}
