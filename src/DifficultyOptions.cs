/// <summary>
/// A campaign's settings. The defaults are the Normal preset's.
/// </summary>
public class DifficultyOptions
{
    public IronManMode IronManMode { get; set; } = IronManMode.OFF;
    public bool AllowMultipleSaveFiles { get; set; } = true;
    public float XpMultiplier { get; set; } = 1f;
    public float InjuryRecoverySpeedMultiplier { get; set; } = 1f;
    public float ContractCostMultiplier { get; set; } = 1f;
    public float ReputationMultiplier { get; set; } = 1f;
    public float RenownGainRates { get; set; } = 1f;
    public float EnemyHealth { get; set; } = 1f;
    public float EnemyAttackPower { get; set; } = 1f;
    public EncounterDifficultyMode EncounterDifficulty { get; set; } = EncounterDifficultyMode.Normal;
    public int TimeModFrequency { get; set; } = 16;
    /// <summary>
    /// GuildManager.StartCompany casts this to int, which truncates, so 800.9 would give 800 gold.
    /// </summary>
    public float StartingCoin { get; set; } = 800f;
    /// <summary>
    /// GuildManager.StartCompany copies this and the next three strings onto the guild, with
    /// MyTitle becoming its Title.
    /// </summary>
    public string CompanyName { get; set; } = "";
    public string MyTitle { get; set; } = "";
    public string SigilId { get; set; } = "";
    public string FlagBGId { get; set; } = "";
    public bool SkipPrologue { get; set; }
    public DifficultyPresetEnum DifficultyPreset { get; set; } = DifficultyPresetEnum.BattleHardened;
    /// <summary>
    /// Same value as the default of GlobalPrefabs.WorkingDirectory, the folder that GlobalPrefabs
    /// builds its data path from.
    /// </summary>
    public string DataFolder { get; set; } = "Default";
}
