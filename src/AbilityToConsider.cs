/*
 * Pairs an AI combat desire and its primary target with a list of candidate cells.
 */
using System.Collections.Generic;

public class AbilityToConsider
{
    public AiCombatDesire CombatDesire { get; set; }
    public BaseClass PrimaryTarget { get; set; }
    public List<CellToConsider> Cells { get; private set; } = new List<CellToConsider>();
}
