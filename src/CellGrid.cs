using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The combat map: its hex cells and what the grid is doing now. Neighbouring cells' centres are
/// one unit apart.
/// </summary>
public class CellGrid : MonoBehaviour
{
    private const float RowHeight = 0.8660254f;

    public CellGridState CellGridState { get; set; }
    public List<Cell> Cells { get; private set; } = new List<Cell>();

    private Dictionary<(int, int), Cell> mCellsByCoord = new Dictionary<(int, int), Cell>();

    /// <summary>
    /// Puts a cell of the map at its column and row; row 0 is the top.
    /// </summary>
    public void AddCell(Cell cell, int col, int row)
    {
        cell.Col = col;
        cell.Row = row;
        cell.Grid = this;
        cell.transform.position = new Vector3(col + (row & 1) * 0.5f, -row * RowHeight, 0f);
        Cells.Add(cell);
        mCellsByCoord[(cell.Q, cell.R)] = cell;
    }

    public Cell GetCell(int q, int r)
    {
        Cell cell;
        return mCellsByCoord.TryGetValue((q, r), out cell) ? cell : null;
    }

    public Unit GetUnitOfCell(Cell cell)
    {
        return cell != null ? cell.Unit : null;
    }

    public Cell GetClosestCellToPosition(Vector3 position, List<Cell> cellsToLookFor = null)
    {
        Cell closest = null;
        foreach (Cell cell in cellsToLookFor ?? Cells)
        {
            if (closest == null || Vector3.Distance(cell.transform.position, position) < Vector3.Distance(closest.transform.position, position))
                closest = cell;
        }
        return closest;
    }

    /// <summary>
    /// The cells strictly between two cells on the hex line from one to the other.
    /// </summary>
    public List<Cell> GetCellsBetween(Cell from, Cell to)
    {
        List<Cell> cells = new List<Cell>();
        int n = from.GetDistance(to);
        for (int i = 1; i < n; i++)
        {
            // A small nudge keeps points on an edge between two cells from rounding both ways.
            float t = (float)i / n;
            float q = from.Q + 1e-4f + (to.Q - from.Q) * t;
            float r = from.R + 2e-4f + (to.R - from.R) * t;
            float s = -q - r;
            int rq = Mathf.RoundToInt(q);
            int rr = Mathf.RoundToInt(r);
            int rs = Mathf.RoundToInt(s);
            float dq = Mathf.Abs(rq - q);
            float dr = Mathf.Abs(rr - r);
            if (dq > dr && dq > Mathf.Abs(rs - s))
                rq = -rr - rs;
            else if (dr > Mathf.Abs(rs - s))
                rr = -rq - rs;
            Cell cell = GetCell(rq, rr);
            if (cell != null)
                cells.Add(cell);
        }
        return cells;
    }
}
