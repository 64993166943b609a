/// <summary>
/// A player skill with id ChampionsOrder, shown as "Champion's Order".
/// </summary>
public class AbilityChampionsOrder : PlayerSkill
{
    public AbilityChampionsOrder(BaseClass caster) : base(caster)
    {
        IdName = "ChampionsOrder";
        Name = "Champion's Order";
    }
}
