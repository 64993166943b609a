/// <summary>
/// The guild's bought upgrades; the salary-cost factor is 1 with none.
/// </summary>
public class GuildUpgrades
{
    public float SalaryCostFactor = 1f;

    public float GetSalaryCosts()
    {
        return SalaryCostFactor;
    }
}
