/// <summary>
/// One thing the AI may want to do this turn: a skill, its kind and how much it is preferred.
/// </summary>
public class AiCombatDesire
{
    public BaseSkill Skill { get; private set; }
    public AiCombatDesireType Type { get; private set; }
    public float PreferenceScore { get; set; } = 1f;
    public bool CanStillAttackWithoutTarget { get; set; }
    public bool RequireHorizTarget { get; set; }
    public ResistType RequireDebuffOnTarget { get; set; } = ResistType.NONE;

    public AiCombatDesire(BaseSkill skill, AiCombatDesireType type, float preferenceScore)
    {
        Skill = skill;
        Type = type;
        PreferenceScore = preferenceScore;
    }
}
