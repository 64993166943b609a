/// <summary>
/// Base for the grid's states, holding the grid each state acts on; the AI-turn state derives from
/// it.
/// </summary>
public class CellGridState
{
    protected CellGrid mCellGrid;

    public CellGridState(CellGrid cellGrid)
    {
        mCellGrid = cellGrid;
    }
}
