using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cell of the combat map, at a column and row of an odd-row offset hex layout (odd rows
/// sit half a cell to the right).
/// </summary>
public class Cell : MonoBehaviour
{
    // Axial steps in HexDirection order: NorthEast, East, SouthEast, SouthWest, West, NorthWest.
    private static readonly int[] DirQ = { 1, 1, 0, -1, -1, 0 };
    private static readonly int[] DirR = { -1, 0, 1, 1, 0, -1 };

    public int Col;
    public int Row;
    public CellGrid Grid;

    public float Usefullness { get; set; }
    public Unit Unit { get; set; }
    public bool IsMarkedAsCurrentTurn { get; private set; }
    public bool MarkedForGoodGuy { get; private set; }

    public int Q
    {
        get { return Col - (Row - (Row & 1)) / 2; }
    }

    public int R
    {
        get { return Row; }
    }

    public virtual bool ValidHexInCombat
    {
        get { return true; }
    }

    public bool IsTaken
    {
        get { return Unit != null; }
    }

    public int GetDistance(Cell other)
    {
        int dq = other.Q - Q;
        int dr = other.R - R;
        return (Mathf.Abs(dq) + Mathf.Abs(dr) + Mathf.Abs(dq + dr)) / 2;
    }

    public void MarkAsCurrentTurn(bool isGoodGuy)
    {
        IsMarkedAsCurrentTurn = true;
        MarkedForGoodGuy = isGoodGuy;
    }

    public void UnMark()
    {
        IsMarkedAsCurrentTurn = false;
    }

    public List<Cell> GetNeighbours()
    {
        List<Cell> neighbours = new List<Cell>();
        for (int i = 0; i < 6; i++)
        {
            Cell c = GetCelInDirection((HexDirection)i);
            if (c != null)
                neighbours.Add(c);
        }
        return neighbours;
    }

    public List<Cell> GetValidCellNeighbours()
    {
        return GetNeighbours().FindAll(c => c.ValidHexInCombat);
    }

    /// <summary>
    /// The valid neighbours in the given direction and the two directions beside it.
    /// </summary>
    public List<Cell> GetValidCellNeighboursInArc(HexDirection direction)
    {
        List<Cell> cells = new List<Cell>();
        for (int i = 5; i <= 7; i++)
        {
            Cell c = GetCelInDirection((HexDirection)(((int)direction + i) % 6));
            if (c != null && c.ValidHexInCombat)
                cells.Add(c);
        }
        return cells;
    }

    /// <summary>
    /// The neighbour on the far side of this cell, as seen from the given cell.
    /// </summary>
    public Cell GetCellBehind(Cell from)
    {
        return GetCelInDirection(Hexagon.GetHexDirection(from, this));
    }

    public Cell GetCelInDirection(HexDirection direction)
    {
        return Grid.GetCell(Q + DirQ[(int)direction], R + DirR[(int)direction]);
    }

    /// <summary>
    /// The units beside the given cell that are on the given side.
    /// </summary>
    public List<Unit> GetNeighbourOpponents(bool isGoodGuy, Cell cell)
    {
        List<Unit> units = new List<Unit>();
        foreach (Cell c in cell.GetNeighbours())
        {
            if (c.Unit != null && c.Unit.CharacterClass.IsGoodGuy == isGoodGuy)
                units.Add(c.Unit);
        }
        return units;
    }

    public virtual bool CheckIfBlocksLineOfSight()
    {
        return false;
    }
}
