using System.Collections.Generic;
using System.Linq;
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
    public BaseSkill QueuedAbility { get; private set; }

    private List<BaseClass> mTurnOrder = new List<BaseClass>();
    private int mTurnIndex;
    private BaseClass mCurrentTurn;
    private TioAiPlayer mAiPlayer;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Starts an encounter with the units the map holds, each already standing on its cell. The
    /// party acts first, then the enemies, each side in the order given.
    /// </summary>
    public void StartCombat(CellGrid cellGrid, List<CharacterStageObject> units)
    {
        CellGrid = cellGrid;
        mTurnOrder = units.Select(u => u.CharacterClass).OrderBy(c => c.IsGoodGuy ? 0 : 1).ToList();
        foreach (BaseClass character in mTurnOrder)
        {
            character.StartNewCombatEncounter();
        }
        mAiPlayer = GetComponent<TioAiPlayer>();
        if (mAiPlayer == null)
            mAiPlayer = gameObject.AddComponent<TioAiPlayer>();
        mTurnIndex = 0;
        IsNewRound = true;
        StartTurn();
    }

    public List<BaseClass> GetEnemiesAsBaseClass()
    {
        return mTurnOrder.FindAll(c => !c.IsGoodGuy && c.IsAlive);
    }

    /// <summary>
    /// Null when no encounter runs or one side has fallen.
    /// </summary>
    public BaseClass GetCurrentCharactersTurn()
    {
        return mCurrentTurn;
    }

    public void SetQueuedAbility(BaseSkill skill)
    {
        QueuedAbility = skill;
    }

    /// <summary>
    /// Ends the current turn and starts the next living character's.
    /// </summary>
    public void AbilityFinished()
    {
        IsNewRound = false;
        NextInOrder();
        StartTurn();
    }

    private void NextInOrder()
    {
        mTurnIndex++;
        if (mTurnIndex >= mTurnOrder.Count)
        {
            mTurnIndex = 0;
            IsNewRound = true;
            foreach (BaseClass character in mTurnOrder)
            {
                character.OnNewRound();
            }
        }
    }

    private void StartTurn()
    {
        mCurrentTurn = null;
        if (!mTurnOrder.Exists(c => c.IsGoodGuy && c.IsAlive) || !mTurnOrder.Exists(c => !c.IsGoodGuy && c.IsAlive))
        {
            Debug.Log("The encounter is over");
            return;
        }
        while (!mTurnOrder[mTurnIndex].IsAlive)
        {
            NextInOrder();
        }
        mCurrentTurn = mTurnOrder[mTurnIndex];
        // A hero's turn waits for the player.
        if (!mCurrentTurn.IsGoodGuy)
            mAiPlayer.Play(CellGrid, mCurrentTurn);
    }

    /// <summary>
    /// Adds up what stands on the cells strictly between two cells: a full obstruction counts 14,
    /// a partial one 8. Units in the way count as the given obstruction type.
    /// </summary>
    public int _DoLineOfSightCellToCellCalculations(MyHexagon c1, MyHexagon c2, ObstructionTypeEnum obstruction = ObstructionTypeEnum.NONE)
    {
        int total = 0;
        foreach (Cell cell in c1.Grid.GetCellsBetween(c1, c2))
        {
            MyHexagon hex = cell as MyHexagon;
            if (hex != null && hex.Obstacle != null)
                total += ObstructionValue(hex.Obstacle.ObstructionType);
            if (cell.Unit != null)
                total += ObstructionValue(obstruction);
        }
        return total;
    }

    private static int ObstructionValue(ObstructionTypeEnum type)
    {
        return type == ObstructionTypeEnum.FULL ? 14 : type == ObstructionTypeEnum.PARTIAL ? 8 : 0;
    }
}
