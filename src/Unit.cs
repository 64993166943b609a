using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character's piece on the combat map. The character's stage object is its unit, so the AI
/// can compare a cell's unit with a character's stage object.
/// </summary>
public class Unit : CharacterStageObjectBase
{
    public event EventHandler UnitFinishedMoving;

    public BaseClass CharacterClass { get; set; }
    public Cell Cell { get; set; }
    public ObstructionTypeEnum ObstructionType { get; set; } = ObstructionTypeEnum.PARTIAL;

    public List<Cell> FindPath(List<Cell> cells, Cell destination)
    {
        throw new NotImplementedException();
    }

    public void Move(Cell destinationCell, List<Cell> path)
    {
        throw new NotImplementedException();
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
