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

    public bool IsFlanked
    {
        get { throw new System.NotImplementedException(); }
    }

    public void HideTurnIndicator()
    {
        throw new System.NotImplementedException();
    }

    public void MoveToNewLocationGradually(Cell cell)
    {
        throw new System.NotImplementedException();
    }
}
