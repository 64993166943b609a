/// <summary>
/// The grid's state while the AI plays: the player's input on cells is ignored.
/// </summary>
public class CellGridStateAiTurn : CellGridState
{
    public CellGridStateAiTurn(CellGrid cellGrid) : base(cellGrid)
    {
    }
}
