/*
 * Checks the Valkyrie's combat start: a learned skill picked by a random roll, and a 50-point
 * overshield, Vismyr's Protection, that absorbs damage before HP and lasts three rounds. HP reads
 * the base value of the HP sub-stat.
 */
using TMPro;
using Xunit;

public class ValkyrieTests
{
    private static float HP(BaseClass character)
    {
        return character.GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue;
    }

    [Fact]
    public void EncounterStartGivesTheValkyrieVismyrsShield()
    {
        TestGame.Start();
        Valkyrie valkyrie = ValkyrieJob.StartEncounter();

        Assert.True(valkyrie.Skills.Exists(s => s.Learned && (s.IdName == "ChampionsOrder" || s.IdName == "SweepingSpear")));
        Assert.Equal(new[] { "Vismyr's Protection" }, valkyrie.StatusTexts);
        Assert.Equal("Vismyr's Protection", valkyrie.StageObject.GetComponentInChildren<TextMeshProUGUI>().text);
        BuffOvershield shield = Assert.IsType<BuffOvershield>(Assert.Single(valkyrie.Buffs));
        Assert.Equal(50f, shield.ShieldAmount);

        // 30 damage comes off the shield, 50 down to 20, and leaves HP at 100; the next 35 spends
        // the last 20, lets 15 through to bring HP to 85, and removes the empty shield.
        valkyrie.TakeDamage(30f);
        Assert.Equal(20f, shield.ShieldAmount);
        Assert.Equal(100f, HP(valkyrie));
        valkyrie.TakeDamage(35f);
        Assert.Equal(85f, HP(valkyrie));
        Assert.Empty(valkyrie.Buffs);
    }

    [Fact]
    public void ShieldLastsThreeRoundsAndANewEncounterRenewsIt()
    {
        TestGame.Start();
        Valkyrie valkyrie = new Valkyrie();
        valkyrie.Init(true, "", "", -1);
        valkyrie.StartNewCombatEncounter();
        valkyrie.OnNewRound();
        valkyrie.OnNewRound();
        Assert.Single(valkyrie.Buffs);
        valkyrie.OnNewRound();
        // The shield survives two rounds and is gone after the third.
        Assert.Empty(valkyrie.Buffs);

        valkyrie.StartNewCombatEncounter();
        valkyrie.TakeDamage(10f);
        // Starting a new encounter replaces the damaged shield with a full one of 50 points and 3
        // rounds instead of adding a second.
        valkyrie.StartNewCombatEncounter();
        BuffOvershield shield = Assert.IsType<BuffOvershield>(Assert.Single(valkyrie.Buffs));
        Assert.Equal(50f, shield.ShieldAmount);
        Assert.Equal(3, shield.RoundsLeft);
    }

    [Theory]
    [InlineData(13, "ChampionsOrder")] // Random.Range(0, 100) gives 51
    [InlineData(57, "SweepingSpear")] // gives 50
    public void RollAboveFiftyPicksChampionsOrder(int seed, string learned)
    {
        TestGame.Start();
        // TestGame.Start seeds 1, so reseeding afterwards makes the skill roll depend on this
        // seed, and only a roll above 50 picks ChampionsOrder.
        UnityEngine.Random.InitState(seed);
        Valkyrie valkyrie = new Valkyrie();

        Assert.Equal(new[] { "WeaponAttack", learned }, valkyrie.Skills.FindAll(s => s.Learned).ConvertAll(s => s.IdName));
    }
}
