/// <summary>
/// A cell under a lasting skill effect; some are traps that an enemy can be knocked into.
/// </summary>
public class EffectedTile
{
    public Cell OurCell { get; set; }
    public bool IsKnockbackIntoCandidate { get; set; }
}
