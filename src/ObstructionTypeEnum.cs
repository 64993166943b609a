/// <summary>
/// How much something blocks sight; MyHexagon blocks line of sight only for FULL.
/// </summary>
public enum ObstructionTypeEnum
{
    NONE,
    PARTIAL,
    FULL
}
