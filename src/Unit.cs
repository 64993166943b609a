using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character's piece on the combat map. The character's stage object is its unit, so the AI
/// can compare a cell's unit with a character's stage object.
/// </summary>
public class Unit : CharacterStageObjectBase
{
    private const int FramesPerCell = 6;

    public event EventHandler UnitFinishedMoving;

    public BaseClass CharacterClass { get; set; }
    public Cell Cell { get; set; }
    public ObstructionTypeEnum ObstructionType { get; set; } = ObstructionTypeEnum.PARTIAL;

    /// <summary>
    /// The shortest way over the free valid cells of the list, destination first and without this
    /// unit's own cell; empty when there is none.
    /// </summary>
    public List<Cell> FindPath(List<Cell> cells, Cell destination)
    {
        // The way to the cell it stands on is that cell alone, so staying put is a path too.
        if (destination == Cell)
        {
            return new List<Cell> { destination };
        }
        HashSet<Cell> open = new HashSet<Cell>(cells.FindAll(c => c.ValidHexInCombat && !c.IsTaken));
        Dictionary<Cell, Cell> cameFrom = new Dictionary<Cell, Cell>();
        Queue<Cell> frontier = new Queue<Cell>();
        frontier.Enqueue(Cell);
        cameFrom[Cell] = null;
        while (frontier.Count > 0 && !cameFrom.ContainsKey(destination))
        {
            Cell current = frontier.Dequeue();
            foreach (Cell next in current.GetNeighbours())
            {
                if (open.Contains(next) && !cameFrom.ContainsKey(next))
                {
                    cameFrom[next] = current;
                    frontier.Enqueue(next);
                }
            }
        }
        List<Cell> path = new List<Cell>();
        if (cameFrom.ContainsKey(destination))
        {
            for (Cell c = destination; c != Cell; c = cameFrom[c])
                path.Add(c);
        }
        return path;
    }

    public void Move(Cell destinationCell, List<Cell> path)
    {
        StartCoroutine(MoveAlong(path));
    }

    private IEnumerator MoveAlong(List<Cell> path)
    {
        for (int i = path.Count - 1; i >= 0; i--)
        {
            for (int f = 0; f < FramesPerCell; f++)
                yield return null;
            Cell.Unit = null;
            Cell = path[i];
            Cell.Unit = this;
            transform.position = Cell.transform.position;
        }
        OnUnitFinishedMoving();
    }

    public Transform GetCenterOfCharacter()
    {
        return transform;
    }

    protected void OnUnitFinishedMoving()
    {
        if (UnitFinishedMoving != null)
        {
            UnitFinishedMoving(this, EventArgs.Empty);
        }
    }
}
