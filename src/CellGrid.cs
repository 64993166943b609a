using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The combat map: its hex cells and what the grid is doing now.
/// </summary>
public class CellGrid : MonoBehaviour
{
    public CellGridState CellGridState { get; set; }
    public List<Cell> Cells { get; private set; } = new List<Cell>();

    public Unit GetUnitOfCell(Cell cell)
    {
        throw new System.NotImplementedException();
    }

    public Cell GetClosestCellToPosition(Vector3 position, List<Cell> cellsToLookFor = null)
    {
        throw new System.NotImplementedException();
    }

    public List<Cell> GetCellsBetween(Cell from, Cell to)
    {
        throw new System.NotImplementedException();
    }
}
