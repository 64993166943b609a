using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character played by the AI: movement, hate, taunts and one combat desire per skill.
/// </summary>
public class BaseEnemy : BaseClass
{
    public int MovementPoints { get; set; } = 3;
    public List<TauntEffect> TauntedBy { get; private set; } = new List<TauntEffect>();
    public bool SkipNextCombatTurn { get; set; }
    public bool EndCurrentTurnAsap { get; set; }
    public CellToConsider ForceMoveToThisCell { get; private set; }
    public Dictionary<string, float> AnimFloats { get; private set; } = new Dictionary<string, float>();

    private Dictionary<BaseClass, int> mHate = new Dictionary<BaseClass, int>();

    public BaseEnemy()
    {
        IsGoodGuy = false;
    }

    public bool CanAttack
    {
        get { return IsAlive && !HasDebuff(ResistType.STUN); }
    }

    public void AddHate(int amount, BaseClass target)
    {
        mHate[target] = GetHate(target) + amount;
    }

    public int GetHate(BaseClass target)
    {
        int hate;
        return mHate.TryGetValue(target, out hate) ? hate : 0;
    }

    /// <summary>
    /// One desire to attack with each learned skill, in the order of the skills.
    /// </summary>
    public List<AiCombatDesire> DoCombatAi()
    {
        List<AiCombatDesire> desires = new List<AiCombatDesire>();
        foreach (BaseSkill skill in mSkills)
        {
            if (skill.Learned)
                desires.Add(new AiCombatDesire(skill, AiCombatDesireType.AttackUnit, 1f));
        }
        return desires;
    }

    public int GetPreferredDistance(BaseSkill skill)
    {
        return skill.Range;
    }

    public bool IsChanneling()
    {
        return false;
    }

    public bool IsCellViableToAttack(Cell cell, BaseSkill skill)
    {
        // A cell the enemy cannot walk to is no cell to attack from; FindPath gives its own cell a path.
        return cell.ValidHexInCombat && (!cell.IsTaken || cell.Unit == StageObject) &&
               StageObject.CharacterUnit.FindPath(cell.Grid.Cells, cell).Count > 0;
    }

    public float ConsiderTargetViabilityFromCell(BaseSkill skill, Cell cell, BaseClass target)
    {
        return 1f;
    }

    public void ForceNextMovementToCell(CellToConsider cell)
    {
        ForceMoveToThisCell = cell;
    }

    public void SetAnimFloat(string name, float value)
    {
        AnimFloats[name] = value;
    }

    /// <summary>
    /// Uses the skill on the cell and ends the turn.
    /// </summary>
    public void DoAbility(string abilityIdName, Cell targetCell, bool flag)
    {
        mSkills.Find(s => s.IdName == abilityIdName).Use(targetCell);
        AbilityFinished();
    }

    public void AbilityFinished()
    {
        CombatEngineTIO.Instance.AbilityFinished();
    }
}
