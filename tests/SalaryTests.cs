/*
 * Checks how CharacterContract prices and describes a hired character. CalculateBaseSalary
 * combines age, level and traits, and GetSalaryBonusBasedOnLevel supplies the level part.
 * HireCharacter stores the contract on the character and adds the character to the guild roster.
 * The difficulty multiplier scales the base salary, and the guild's SalaryCostFactor scales the
 * amount after perks.
 */
using Xunit;

public class SalaryTests
{
    /// <summary>
    /// Builds a character outside the guild; traits are added after the level is set.
    /// </summary>
    private static Valkyrie NewValkyrie(int age, int level, params CharacterTrait[] traits)
    {
        Valkyrie valkyrie = new Valkyrie();
        valkyrie.Init(true, "", "", age);
        valkyrie.CurrentCharacterLevel = level;
        foreach (CharacterTrait trait in traits)
        {
            valkyrie.AddTrait(trait);
        }
        return valkyrie;
    }

    [Fact]
    public void HiringAValkyrieKeepsAContractAtTheComputedSalary()
    {
        TestGame.Start();
        Valkyrie valkyrie = NewValkyrie(40, 3, CharacterTrait.Vigilant, CharacterTrait.Frail);

        CharacterContract contract = GuildManager.Instance.HireCharacter(valkyrie, 9);

        Assert.Same(contract, valkyrie.Contract);
        // Age 40, level 3, Vigilant and Frail come to 246 at the default multiplier.
        Assert.Equal(246, contract.YearlySalaryBase);
        Assert.Equal("246" + Utility.CoinAbbrev, contract.YearlySalaryDisplay);
        // In this display a year is four months, so 9 months reads as 2 * 4 + 1.
        Assert.Equal("2 years 1 month", contract.ContractMonthsRemainingDisplay);
        Assert.Contains(valkyrie, GuildManager.Instance.Characters);
    }

    [Fact]
    public void LevelBonusTableEnds()
    {
        Assert.Equal(0, CharacterContract.GetSalaryBonusBasedOnLevel(0));
        Assert.Equal(105, CharacterContract.GetSalaryBonusBasedOnLevel(1));
        Assert.Equal(3900, CharacterContract.GetSalaryBonusBasedOnLevel(20));
        // Levels above 20 and negative levels both give 4500.
        Assert.Equal(4500, CharacterContract.GetSalaryBonusBasedOnLevel(21));
        Assert.Equal(4500, CharacterContract.GetSalaryBonusBasedOnLevel(-1));
    }

    [Fact]
    public void LevelMinimumTakesOverFromALowSalary()
    {
        TestGame.Start();
        // Age 40 at level 0: 10 - 30 (Blighted) + 0 = -20, raised to the floor (10 + 0) * 4.
        Assert.Equal(40, CharacterContract.CalculateBaseSalary(NewValkyrie(40, 0, CharacterTrait.Blighted)));
    }

    [Fact]
    public void TraitsLowerTheCost()
    {
        TestGame.Start();
        int plain = CharacterContract.CalculateBaseSalary(NewValkyrie(40, 5));
        int frail = CharacterContract.CalculateBaseSalary(NewValkyrie(40, 5, CharacterTrait.Frail, CharacterTrait.Sluggish));
        Assert.Equal(460, plain);
        // Frail and Sluggish together take 16 off the 460 of a plain level-5 character.
        Assert.Equal(plain - 16, frail);
    }

    [Fact]
    public void BlindCostsMoreWithHeightenedSenses()
    {
        TestGame.Start();
        int plain = CharacterContract.CalculateBaseSalary(NewValkyrie(40, 5));
        Assert.Equal(plain - 25, CharacterContract.CalculateBaseSalary(NewValkyrie(40, 5, CharacterTrait.Blind)));
        // Blind alone lowers the salary by 25, but paired with HeightenedSenses it raises it by
        // 10.
        Assert.Equal(plain + 10, CharacterContract.CalculateBaseSalary(NewValkyrie(40, 5, CharacterTrait.Blind, CharacterTrait.HeightenedSenses)));
    }

    [Fact]
    public void DifficultyAndGuildFactorsScaleTheSalary()
    {
        TestGame.Start();
        SystemsManager.Instance.DifficultyOptions.ContractCostMultiplier = 1.5f;
        Valkyrie valkyrie = NewValkyrie(40, 3, CharacterTrait.Vigilant, CharacterTrait.Frail);
        CharacterContract contract = GuildManager.Instance.HireCharacter(valkyrie, 9);
        // The factor changes after hiring and still takes effect, so YearlySalaryAfterPerks reads
        // it at the time it is asked for.
        GuildManager.Instance.Upgrades.SalaryCostFactor = 0.9f;

        // 246 * 1.5 = 369, and 369 * 0.9 = 332.1, which comes out as 332.
        Assert.Equal(369, contract.YearlySalaryBase);
        Assert.Equal(332, contract.YearlySalaryAfterPerks);
    }

    /// <summary>
    /// The same four-month year gives 5 months as 1 year 1 month and 8 as 2 years.
    /// </summary>
    [Theory]
    [InlineData(1, "1 month")]
    [InlineData(4, "4 months")]
    [InlineData(5, "1 year 1 month")]
    [InlineData(8, "2 years")]
    public void MonthsLeftText(int months, string text)
    {
        CharacterContract contract = new CharacterContract(months, 100, 0);
        Assert.Equal(text, contract.ContractMonthsRemainingDisplay);
    }
}
