/*
 * Base for hireable hero classes: the constructor marks each one as a good guy, virtual properties
 * give defaults that subclasses can override, and equipped-item lookups go straight to
 * EquippedGear.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hero class the player can hire: its class data, desired positions and learned skills.
/// </summary>
public class PlayerBaseClass : BaseClass
{
    public virtual Color ClassTextColor
    {
        get { return Color.white; }
    }

    public virtual SexEnum PreferredSex
    {
        get { return SexEnum.MALE; }
    }

    public virtual string DialoguePortrait
    {
        get { return ""; }
    }

    public ClassArchetype Archetype { get; protected set; }
    public string ClassDescription { get; protected set; } = "";
    public string PassiveDescription { get; protected set; } = "";
    /// <summary>
    /// Returns the backing list itself, so a caller that changes it changes this class's positions.
    /// </summary>
    public List<DesiredCombatPos> DesiredCombatPositions { get { return mDesiredCombatPositions; } }

    protected string mCharacterIdleResourceName = "";
    protected Vector2 mCharacterIdlePosOffset;
    protected Vector2 mCharacterIdleSize;
    protected Vector3 mCharacterSheetPosition;
    protected List<DesiredCombatPos> mDesiredCombatPositions = new List<DesiredCombatPos>();

    public PlayerBaseClass()
    {
        IsGoodGuy = true;
    }

    /// <summary>
    /// Sets Learned on each owned skill whose IdName is listed; listed names with no matching skill
    /// are ignored, and unlisted skills keep their current Learned value.
    /// </summary>
    protected void ForceRequiredSkillsAtCreation(List<string> skillNames)
    {
        foreach (BaseSkill skill in mSkills)
        {
            if (skillNames.Contains(skill.IdName))
            {
                skill.Learned = true;
            }
        }
    }

    public Item GetEquippedItem(ItemType itemType)
    {
        return EquippedGear.GetEquippedItem(itemType);
    }
}
