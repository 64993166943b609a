/// <summary>
/// Something on a hex cell: how much it blocks the view, and whether it is a hole or a good
/// place to knock an enemy into.
/// </summary>
public class HexObstacle
{
    public ObstructionTypeEnum ObstructionType { get; set; }
    public bool IsHole { get; set; }
    public bool AiIsPrimeKnockbackIntoTarget { get; set; }
}
