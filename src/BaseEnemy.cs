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

    public List<AiCombatDesire> DoCombatAi()
    {
        throw new System.NotImplementedException();
    }

    public int GetPreferredDistance(BaseSkill skill)
    {
        throw new System.NotImplementedException();
    }

    public bool IsChanneling()
    {
        return false;
    }

    public bool IsCellViableToAttack(Cell cell, BaseSkill skill)
    {
        throw new System.NotImplementedException();
    }

    public float ConsiderTargetViabilityFromCell(BaseSkill skill, Cell cell, BaseClass target)
    {
        throw new System.NotImplementedException();
    }

    public void ForceNextMovementToCell(CellToConsider cell)
    {
        ForceMoveToThisCell = cell;
    }

    public void SetAnimFloat(string name, float value)
    {
        AnimFloats[name] = value;
    }

    public void DoAbility(string abilityIdName, Cell targetCell, bool flag)
    {
        throw new System.NotImplementedException();
    }

    public void AbilityFinished()
    {
        CombatEngineTIO.Instance.AbilityFinished();
    }
}
