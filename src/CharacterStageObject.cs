using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character as it stands on the stage, with its unit on the combat map.
/// </summary>
public class CharacterStageObject : Unit
{
    public bool EndTurnPrematurely { get; set; }

    public Unit CharacterUnit
    {
        get { return this; }
    }

    /// <summary>
    /// Two or more opponents stand beside this character.
    /// </summary>
    public bool IsFlanked
    {
        get { return Cell.GetNeighbourOpponents(!CharacterClass.IsGoodGuy, Cell).Count >= 2; }
    }

    public void HideTurnIndicator()
    {
        Cell.UnMark();
    }

    /// <summary>
    /// A forced move: slides straight to the cell, whatever lies between.
    /// </summary>
    public void MoveToNewLocationGradually(Cell cell)
    {
        Move(cell, new List<Cell> { cell });
    }
}
