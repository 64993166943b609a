/*
 * Holds one character's identity, level, traits, sub-stats, skills, buffs, gear and contract.
 * GetSubStat creates sub-stats on demand, and the constructor seeds MaxHP 100, HP 100 and
 * AttackPower 10. Damage passes through each buff's AbsorbDamage before it comes off HP, and
 * OnNewRound ticks buffs and skill cooldowns. SaveData and LoadData write and read the same fields
 * in the same order, so the two must change together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every character of the game, hero or enemy: identity, level, traits, stats, skills, buffs,
/// worn gear and contract.
/// </summary>
public class BaseClass
{
    public class DesiredCombatPos
    {
        public CombatPositionCol Col;
        public CombatPositionRow Row;

        public DesiredCombatPos(CombatPositionCol col, CombatPositionRow row)
        {
            Col = col;
            Row = row;
        }
    }

    /// <summary>
    /// Init picks from these lists when a name is empty. Random.Range with ints excludes its upper
    /// bound, so every entry can be picked.
    /// </summary>
    private static readonly string[] FirstNames = { "Astrid", "Brenna", "Dagny", "Eira", "Halvar", "Ivar", "Runa", "Sigrid", "Torvald", "Ulf" };
    private static readonly string[] LastNames = { "Ashford", "Greyholt", "Ironside", "Marrow", "Stormborn", "Vale" };

    /// <summary>
    /// Each instance gets a fresh id. Init replaces it and LoadData overwrites it.
    /// </summary>
    public ShortGuid UNIQUE_ID { get; protected set; } = ShortGuid.NewGuid();
    public string ClassName { get; protected set; } = "";
    public string DefaultWeapon { get; set; } = "";
    public bool IsGoodGuy { get; set; }
    public int CurrentCharacterLevel { get; set; } = 1;
    public CharacterInfoData CharacterInfo { get; private set; } = new CharacterInfoData();
    public CharacterStageObject StageObject { get; set; }
    public EquippedGear EquippedGear { get; private set; } = new EquippedGear();
    public CharacterContract Contract { get; set; }
    public ResistType MainDamageType { get; protected set; }
    public EvasionType EvasionType { get; protected set; }
    public VoicePack VoicePack { get; protected set; }
    public string DeathCry { get; protected set; } = "";
    public string PortraitFaceTypeId { get; protected set; } = "";
    public string Portrait { get; protected set; } = "";
    public List<BaseBuff> Buffs { get; private set; } = new List<BaseBuff>();
    public List<string> StatusTexts { get; private set; } = new List<string>();
    /// <summary>
    /// Returns the same list as mSkills, so skills that subclasses add show up here and callers can
    /// change it.
    /// </summary>
    public List<BaseSkill> Skills { get { return mSkills; } }

    protected List<BaseSkill> mSkills = new List<BaseSkill>();
    private List<CharacterTraitObject> mTraits = new List<CharacterTraitObject>();
    private Dictionary<CharacterEnums.CharacterSubStats, CharacterSubStat> mSubStats = new Dictionary<CharacterEnums.CharacterSubStats, CharacterSubStat>();

    public BaseClass()
    {
        GetSubStat(CharacterEnums.CharacterSubStats.MaxHP).BaseValue = 100f;
        GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue = 100f;
        GetSubStat(CharacterEnums.CharacterSubStats.AttackPower).BaseValue = 10f;
    }

    /// <summary>
    /// HP of exactly 0 counts as dead, and TakeDamage never takes HP below 0.
    /// </summary>
    public bool IsAlive
    {
        get { return GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue > 0f; }
    }

    /// <summary>
    /// Empty names and a negative age are rolled at random.
    /// </summary>
    public void Init(bool isGoodGuy, string firstName, string lastName, int age)
    {
        IsGoodGuy = isGoodGuy;
        UNIQUE_ID = ShortGuid.NewGuid();
        // Only an empty string triggers a random pick. For example, Init(true, "", "Vale", -1)
        // gives a random first name, the last name Vale and an age from 18 to 45.
        CharacterInfo.FirstName = firstName != "" ? firstName : FirstNames[Random.Range(0, FirstNames.Length)];
        CharacterInfo.LastName = lastName != "" ? lastName : LastNames[Random.Range(0, LastNames.Length)];
        CharacterInfo.Age = age >= 0 ? age : Random.Range(18, 46);
        // Init resets the level and clears traits, but it leaves skills and buffs as they are.
        CurrentCharacterLevel = 1;
        mTraits.Clear();
        EquippedGear.Init(this);
        SetDefaultPortrait();
    }

    protected virtual void SetDefaultPortrait()
    {
        Portrait = "Portraits/" + PortraitFaceTypeId;
    }

    public List<CharacterTraitObject> GetTraits()
    {
        return mTraits;
    }

    public bool HasTrait(CharacterTrait trait)
    {
        return mTraits.Exists(t => t.TraitEnum == trait);
    }

    /// <summary>
    /// A trait the character already has is not added twice.
    /// </summary>
    public void AddTrait(CharacterTrait trait)
    {
        if (!HasTrait(trait))
        {
            mTraits.Add(new CharacterTraitObject(trait));
        }
    }

    /// <summary>
    /// A missing entry is created and stored, so the result is never null. Later calls return the
    /// same object, so setting its BaseValue lasts.
    /// </summary>
    public CharacterSubStat GetSubStat(CharacterEnums.CharacterSubStats subStat)
    {
        CharacterSubStat stat;
        if (!mSubStats.TryGetValue(subStat, out stat))
        {
            stat = new CharacterSubStat();
            mSubStats[subStat] = stat;
        }
        return stat;
    }

    /// <summary>
    /// Subclasses override this to list class resistances, and the base class has none.
    /// </summary>
    protected virtual List<ResistType> _GetClassResists()
    {
        return new List<ResistType>();
    }

    public bool IsResistant(ResistType resist)
    {
        // A resistance counts whether it comes from the class list or from equipped gear.
        return _GetClassResists().Contains(resist) || EquippedGear.AreWeResistant(resist);
    }

    public void AddStatusText(string text)
    {
        // The text is kept even without a stage object. With a stage object, the text is also
        // shown as a child object under it.
        StatusTexts.Add(text);
        if (StageObject != null)
        {
            GameObject status = new GameObject("StatusText");
            status.transform.SetParent(StageObject.transform, false);
            status.AddComponent<TMPro.TextMeshProUGUI>().text = text;
        }
    }

    public void AddBuff(BaseBuff buff)
    {
        Buffs.Add(buff);
    }

    public bool HasDebuff(ResistType type)
    {
        // Only buffs flagged IsDebuff count.
        return Buffs.Exists(b => b.IsDebuff && b.DebuffType == type);
    }

    public bool ShouldAiIgnoreThisTarget()
    {
        return !IsAlive;
    }

    /// <summary>
    /// Buffs that absorb damage take it first; what is left comes off HP.
    /// </summary>
    public void TakeDamage(float dmg)
    {
        // Buffs absorb in list order. With shields of 30 and 20, 40 damage empties the first,
        // takes 10 from the second and leaves HP unchanged.
        foreach (BaseBuff buff in Buffs)
        {
            dmg = buff.AbsorbDamage(dmg);
        }
        // Expired buffs are removed after the loop, because removing them inside the foreach would
        // invalidate the enumerator.
        Buffs.RemoveAll(b => b.Expired);
        CharacterSubStat hp = GetSubStat(CharacterEnums.CharacterSubStats.HP);
        // HP is clamped at zero: 25 damage at 10 HP gives 0, not -15.
        hp.BaseValue = Mathf.Max(0f, hp.BaseValue - dmg);
    }

    /// <summary>
    /// Each buff's round counter is ticked before expired buffs are dropped. Cooldowns then fall by
    /// one but never below 0, so a cooldown of 2 becomes usable after two rounds.
    /// </summary>
    public void OnNewRound()
    {
        foreach (BaseBuff buff in Buffs)
        {
            buff.OnNewRound();
        }
        Buffs.RemoveAll(b => b.Expired);
        foreach (BaseSkill skill in mSkills)
        {
            if (skill.RoundsTillUsable > 0)
            {
                skill.RoundsTillUsable--;
            }
        }
    }

    /// <summary>
    /// Clears what lasts one encounter: buffs, status texts and cooldowns.
    /// </summary>
    public virtual void StartNewCombatEncounter()
    {
        // Clears the buffs, the StatusTexts list and all cooldowns.
        Buffs.Clear();
        StatusTexts.Clear();
        foreach (BaseSkill skill in mSkills)
        {
            skill.RoundsTillUsable = 0;
        }
    }

    /// <summary>
    /// The field order here is the save format. Of the sub-stats only HP is written, and buffs and
    /// skills are not written.
    /// </summary>
    public void SaveData(ES2Writer writer)
    {
        writer.Write(UNIQUE_ID.ToString());
        writer.Write(CharacterInfo.FirstName);
        writer.Write(CharacterInfo.LastName);
        writer.Write(CharacterInfo.Age);
        writer.Write(CurrentCharacterLevel);
        writer.Write(DefaultWeapon);
        writer.Write(mTraits.Count);
        foreach (CharacterTraitObject trait in mTraits)
        {
            writer.Write((int)trait.TraitEnum);
        }
        writer.Write(GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue);
        // A bool flag comes before the contract data so that LoadData knows whether to read the
        // contract.
        writer.Write(Contract != null);
        if (Contract != null)
        {
            Contract.SaveData(writer);
        }
        EquippedGear.SaveData(writer);
    }

    /// <summary>
    /// Must read in exactly the order SaveData writes, or every later value is misread.
    /// </summary>
    public void LoadData(ES2Reader reader)
    {
        UNIQUE_ID = new ShortGuid(reader.Read<string>());
        CharacterInfo.FirstName = reader.Read<string>();
        CharacterInfo.LastName = reader.Read<string>();
        CharacterInfo.Age = reader.Read<int>();
        CurrentCharacterLevel = reader.Read<int>();
        DefaultWeapon = reader.Read<string>();
        mTraits.Clear();
        int traitCount = reader.Read<int>();
        for (int i = 0; i < traitCount; i++)
        {
            // Traits are re-added through AddTrait, so duplicate entries in the save are dropped.
            AddTrait((CharacterTrait)reader.Read<int>());
        }
        GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue = reader.Read<float>();
        // Reset so that a save without a contract leaves none behind.
        Contract = null;
        if (reader.Read<bool>())
        {
            Contract = new CharacterContract();
            Contract.LoadData(reader);
        }
        EquippedGear.LoadData(reader);
    }
}
