/// <summary>
/// Bundles a cell, an ability, a targeted cell, a usefulness score and a line-of-sight value.
/// </summary>
public class CellToConsider
{
    public Cell Cell { get; set; }
    public AbilityToConsider AbilityToConsider { get; set; }
    public Cell TargettedCell { get; set; }
    public float Usefullness { get; set; }
    public TioAiPlayer.AI_LINE_OF_SIGHT LOS { get; set; }
}
