using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a combat encounter: the turn order, whose turn it is, and the line of sight rules.
/// </summary>
public class CombatEngineTIO : MonoBehaviour
{
    public static CombatEngineTIO Instance;

    public float CombatSpeed { get; set; } = 1f;
    public CellGrid CellGrid { get; private set; }
    public List<EffectedTile> EffectedTiles { get; private set; } = new List<EffectedTile>();
    public List<PartialLoSBlockedCell> PartialLineOfSightObjects { get; private set; } = new List<PartialLoSBlockedCell>();
    public bool IsNewRound { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Starts an encounter with the units the map holds, each already standing on its cell.
    /// </summary>
    public void StartCombat(CellGrid cellGrid, List<CharacterStageObject> units)
    {
        throw new System.NotImplementedException();
    }

    public List<BaseClass> GetEnemiesAsBaseClass()
    {
        throw new System.NotImplementedException();
    }

    public BaseClass GetCurrentCharactersTurn()
    {
        throw new System.NotImplementedException();
    }

    public void SetQueuedAbility(BaseSkill skill)
    {
        throw new System.NotImplementedException();
    }

    public void AbilityFinished()
    {
        throw new System.NotImplementedException();
    }

    public int _DoLineOfSightCellToCellCalculations(MyHexagon c1, MyHexagon c2, ObstructionTypeEnum obstruction = ObstructionTypeEnum.NONE)
    {
        throw new System.NotImplementedException();
    }
}
