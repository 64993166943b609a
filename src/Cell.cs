using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cell of the combat map.
/// </summary>
public class Cell : MonoBehaviour
{
    public float Usefullness { get; set; }
    public Unit Unit { get; set; }

    public bool ValidHexInCombat
    {
        get { throw new System.NotImplementedException(); }
    }

    public bool IsTaken
    {
        get { throw new System.NotImplementedException(); }
    }

    public int GetDistance(Cell other)
    {
        throw new System.NotImplementedException();
    }

    public void MarkAsCurrentTurn(bool isGoodGuy)
    {
        throw new System.NotImplementedException();
    }

    public void UnMark()
    {
        throw new System.NotImplementedException();
    }

    public List<Cell> GetNeighbours()
    {
        throw new System.NotImplementedException();
    }

    public List<Cell> GetValidCellNeighbours()
    {
        throw new System.NotImplementedException();
    }

    public List<Cell> GetValidCellNeighboursInArc(HexDirection direction)
    {
        throw new System.NotImplementedException();
    }

    public Cell GetCellBehind(Cell from)
    {
        throw new System.NotImplementedException();
    }

    public Cell GetCelInDirection(HexDirection direction)
    {
        throw new System.NotImplementedException();
    }

    public List<Unit> GetNeighbourOpponents(bool isGoodGuy, Cell cell)
    {
        throw new System.NotImplementedException();
    }

    public bool CheckIfBlocksLineOfSight()
    {
        throw new System.NotImplementedException();
    }
}
