/*
 * Models a character's hire contract: its length, remaining time, hire date, sign-on bonus and a
 * base yearly salary that is scaled by a guild upgrade factor whenever it is read for pay or
 * display. The static CalculateBaseSalary builds an asking salary from the character's age, a
 * per-trait adjustment and a level bonus from GetSalaryBonusBasedOnLevel. It then lifts that
 * salary to at least the floor from GetMinSalarForCharacterBasedOnLevel and scales it by the
 * difficulty's contract cost multiplier. Instances are written by SaveData and restored by
 * LoadData, which must read the same fields in the same order.
 */
using UnityEngine;
using GUIPackage;

public class CharacterContract //holds calculations model for salary negotiation/character hire
{
    /// <summary>
    /// Full length the contract was signed for, in the same units as RemainingContractTime; the
    /// parameterized constructor sets both to the same value.
    /// </summary>
    public int ContractLength = 30;
    /// <summary>
    /// Time left on the contract, starting equal to ContractLength; it is persisted by SaveData and
    /// LoadData.
    /// </summary>
    public int RemainingContractTime = 30;
    /// <summary>
    /// Base salary before upgrades; only SetSalary, the constructor and LoadData change it, and
    /// YearlySalaryAfterPerks and YearlySalaryDisplay read it through the upgrade multiplier.
    /// </summary>
    private int mYearlySalary = 100;
    /// <summary>
    /// Salary after upgrades: the base multiplied by the guild upgrades' salary factor and rounded
    /// with Utility.RoundToInt. It is recomputed on each read, so a change in upgrades changes it
    /// without touching mYearlySalary.
    /// </summary>
    public int YearlySalaryAfterPerks
    {
        get
        {
            // For example, a base of 100 with a factor of 0.9 yields 90; GuildManager.Instance and
            // its Upgrades are dereferenced here, so both must be set when this is read.
            return Utility.RoundToInt(YearlySalaryBase * GuildManager.Instance.Upgrades.GetSalaryCosts());
        }        
    }

    public int YearlySalaryBase
    {
        get
        { return mYearlySalary; }
    }

    /// <summary>
    /// Replaces the base salary; the upgrade factor is applied later on read, so the amount passed
    /// here is the pre-upgrade figure.
    /// </summary>
    public void SetSalary(int amount)
    {
        mYearlySalary = amount;
    }

    /// <summary>
    /// Shows the post-upgrade figure followed by Utility.CoinAbbrev, so it can differ from
    /// YearlySalaryBase.
    /// </summary>
    public string YearlySalaryDisplay
    {
        get
        {
            return YearlySalaryAfterPerks + Utility.CoinAbbrev;
        }
    }

    /// <summary>
    /// Formats RemainingContractTime as years and months, treating four units as one year.
    /// </summary>
    public string ContractMonthsRemainingDisplay
    {
        get
        {
            // Values up to 4 are shown as months only, so 4 reads "4 months" rather than "1 year",
            // 1 gets the singular, and 0 shows "0 months".
            if (RemainingContractTime <= 4)
                return RemainingContractTime + (RemainingContractTime == 1 ? " month" : " months");
            else
            {
                //include years as well
                int years = Mathf.FloorToInt(RemainingContractTime / 4);
                // Remainder after whole years; for example, 10 gives 2 years and 2 months, shown
                // as "2 years 2 months".
                int months = RemainingContractTime % 4;
                // Uses the singular only for exactly one year; for example, 5 gives "1 year 1
                // month".
                string result = years + (years == 1 ? " year" : " years");
                // An exact multiple of four, such as 8, shows years only: "2 years".
                if (months == 0)
                    return result;
                else if (months == 4)
                    return ("1 year");
                else
                {
                    return result + " " +months + (months == 1 ? " month" : " months");
                }
            }
        }
    }

    /// <summary>
    /// Stays -1 unless it is set by the constructor or by LoadData.
    /// </summary>
    public int HireDate = -1;
    /// <summary>
    /// The constructor sets it, and it defaults to 0 when that argument is omitted.
    /// </summary>
    public int SignOnBonus = 0;

    /// <summary>
    /// Leaves the field initializers in place: 30 for both lengths, a base salary of 100 and a
    /// HireDate of -1.
    /// </summary>
    public CharacterContract() { }
    public CharacterContract(int length, int salary, int hireDate, int signOnBonus = 0)
    {
        // The chained assignment starts a new contract with all of its time remaining.
        ContractLength = RemainingContractTime = length;
        mYearlySalary = salary; HireDate = hireDate;
        SignOnBonus = signOnBonus;
    }

    /// <summary>
    /// Computes an asking salary: a quarter of the character's age, rounded, plus the summed trait
    /// adjustments, plus the level bonus, then raised to at least the level floor and scaled by the
    /// difficulty multiplier. For example, age 40 gives 10, traits of +6 and -10 give -4, and level
    /// 2 adds 150, for 156. The floor is (10 + 20) * 4 = 120, so 156 stands before the difficulty
    /// multiplier.
    /// </summary>
    public static int CalculateBaseSalary(BaseClass character)
    {
        int salary = Utility.RoundToInt(character.CharacterInfo.GetAge() * 0.25f);
        int traitsCost = 0;

        // Each trait in the list adds its own amount, so a trait listed twice counts twice. The
        // sum may go negative, in which case the floor in GetMinSalarForCharacterBasedOnLevel sets
        // the result.
        foreach (CharacterTraitObject trait in character.GetTraits())
        {
            switch (trait.TraitEnum)
            {
                case CharacterTrait.Treacherous:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Honorable:
                    traitsCost += 0;
                    break;
                case CharacterTrait.OpenMinded:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Stubborn:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Cautious:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Rash:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Content:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Greedy:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Brave:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Cowardly:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Harsh:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Merciful:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Insane:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Vigilant:
                    traitsCost += 6;
                    break;
                case CharacterTrait.FitnessFreak:
                    traitsCost += 10;
                    break;
                case CharacterTrait.Giant:
                    traitsCost += 2;
                    break;
                case CharacterTrait.Swift:
                    traitsCost += 3;
                    break;
                case CharacterTrait.Miracle:
                    traitsCost += 10;
                    break;
                case CharacterTrait.SharpMinded:
                    traitsCost += 10;
                    break;
                case CharacterTrait.Lifer:
                    traitsCost += 6;
                    break;
                case CharacterTrait.MidasTouch:
                    traitsCost += 3;
                    break;
                case CharacterTrait.WorkHorse:
                    traitsCost += 3;
                    break;
                case CharacterTrait.Dutiful:
                    traitsCost += 3;
                    break;
                case CharacterTrait.EagleEyes:
                    traitsCost += 3;
                    break;
                case CharacterTrait.ProblemSolver:
                    traitsCost += 3;
                    break;
                case CharacterTrait.Tactician:
                    traitsCost += 6;
                    break;
                case CharacterTrait.Coordinated:
                    traitsCost += 6;
                    break;
                case CharacterTrait.Nimble:
                    traitsCost += 6;
                    break;
                case CharacterTrait.Headstrong:
                    traitsCost += 6;
                    break;
                case CharacterTrait.ReadyForAction:
                    traitsCost += 6;
                    break;
                case CharacterTrait.FortifiedGuard:
                    traitsCost += 10;
                    break;
                case CharacterTrait.KeenEye:
                    traitsCost += 3;
                    break;
                case CharacterTrait.InspirationalLeader:
                    traitsCost += 10;
                    break;
                case CharacterTrait.CorneredBeast:
                    traitsCost += 3;
                    break;
                case CharacterTrait.SurvivalInstinct:
                    traitsCost += 10;
                    break;
                case CharacterTrait.Fortitude:
                    traitsCost += 10;
                    break;
                case CharacterTrait.IronWill:
                    traitsCost += 10;
                    break;
                case CharacterTrait.DamageControl:
                    traitsCost += 3;
                    break;
                case CharacterTrait.CalculatedApproach:
                    traitsCost += 3;
                    break;
                case CharacterTrait.Impatient:
                    traitsCost += -3;
                    break;
                case CharacterTrait.Narcolepsy:
                    traitsCost += -3;
                    break;
                case CharacterTrait.HardOfHearing:
                    traitsCost += -6;
                    break;
                case CharacterTrait.Antisocial:
                    traitsCost += -3;
                    break;
                case CharacterTrait.Disloyal:
                    traitsCost += -3;
                    break;
                case CharacterTrait.Hemopheliac:
                    traitsCost += -6;
                    break;
                case CharacterTrait.Frail:
                    traitsCost += -10;
                    break;
                case CharacterTrait.Hesitant:
                    traitsCost += -3;
                    break;
                case CharacterTrait.Sluggish:
                    traitsCost += -6;
                    break;
                case CharacterTrait.EyeLoss:
                    traitsCost += -10;
                    break;
                case CharacterTrait.EarLoss:
                    traitsCost += -3;
                    break;
                case CharacterTrait.Blind:
                    // Blind depends on another trait: with HeightenedSenses it adds 10, and
                    // without it subtracts 25. Because HeightenedSenses itself adds nothing, the
                    // two traits together add 10.
                    if (character.HasTrait(CharacterTrait.HeightenedSenses))
                        traitsCost += 10;
                    else
                        traitsCost += -25;
                    break;
                case CharacterTrait.Deaf:
                    traitsCost += 6;
                    break;
                case CharacterTrait.Sickly:
                    traitsCost += -10;
                    break;
                case CharacterTrait.Clausterphobic:
                    traitsCost += -6;
                    break;
                case CharacterTrait.Anemic:
                    traitsCost += -6;
                    break;
                case CharacterTrait.Clumsy:
                    traitsCost += -6;
                    break;
                case CharacterTrait.UnhealthyLifestyle:
                    traitsCost += -10;
                    break;
                case CharacterTrait.Dullard:
                    traitsCost += -6;
                    break;
                case CharacterTrait.Asthmatic:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfOutlaws:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfMages:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfNecromancers:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfUndead:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfWraiths:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfDemons:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfBlighted:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfCreatures:
                    traitsCost += -3;
                    break;
                case CharacterTrait.FearOfAuthority:
                    traitsCost += -3;
                    break;
                case CharacterTrait.Grief:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Traumatized:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Shaken:
                    traitsCost += 0;
                    break;
                case CharacterTrait.ImposterSyndrome:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Cursed:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Blighted:
                    traitsCost += -30;
                    break;
                case CharacterTrait.Sick:
                    traitsCost += -3;
                    break;
                case CharacterTrait.Plague:
                    traitsCost += -6;
                    break;
                case CharacterTrait.Addict:
                    traitsCost += 0;
                    break;
                case CharacterTrait.HeavyHanded:
                    traitsCost += 4;
                    break;
                case CharacterTrait.Savage:
                    traitsCost += 0;
                    break;
                case CharacterTrait.Reckless:
                    traitsCost += 20;
                    break;
                case CharacterTrait.Evasive:
                    traitsCost += 2;
                    break;
                case CharacterTrait.ShortStature:
                    traitsCost += 2;
                    break;
                case CharacterTrait.HeightenedSenses:
                    traitsCost += 0;
                    break;
                case CharacterTrait.LoneWolf:
                    traitsCost += 4;
                    break;
                case CharacterTrait.Cannibal:
                    traitsCost += 0;
                    break;
                case CharacterTrait.TunnelVision:
                    traitsCost += 2;
                    break;
                case CharacterTrait.Overconfidence:
                    traitsCost += 2;
                    break;
                case CharacterTrait.FlashInThePan:
                    traitsCost += 6;
                    break;
                case CharacterTrait.Hasty:
                    traitsCost += 2;
                    break;
                case CharacterTrait.Faithless:
                    traitsCost += -6;
                    break;
                // Traits without a case leave the total unchanged.
                default:
                    break;
            }
        }

        salary += traitsCost;

        // The level bonus is added after the traits, so it is also part of the value compared
        // against the floor.
        salary += GetSalaryBonusBasedOnLevel(character.CurrentCharacterLevel);

        // The difficulty multiplier applies after the floor, so the result can fall below the
        // floor when the multiplier is under 1.
        return Utility.RoundToInt(GetMinSalarForCharacterBasedOnLevel(character, salary) * SystemsManager.Instance.DifficultyOptions.ContractCostMultiplier);
    }

    /// <summary>
    /// Looks up a fixed bonus per level and triples it. Level 0 gives 0, and any level not listed,
    /// whether above 20 or below 0, gets the 1500 default, which is 4500 after tripling.
    /// </summary>
    public static int GetSalaryBonusBasedOnLevel(int level)
    {
        int salaryBonus = 0;

        //more meaningful salaries based on level
        switch (level)
        {
            case 0:
                break;
            case 1:
                salaryBonus = 35;
                break;
            case 2:
                salaryBonus = 50;
                break;
            case 3:
                salaryBonus = 80;
                break;
            case 4:
                salaryBonus = 120;
                break;
            case 5:
                salaryBonus = 150;
                break;
            case 6:
                salaryBonus = 190;
                break;
            case 7:
                salaryBonus = 220;
                break;
            case 8:
                salaryBonus = 260;
                break;
            case 9:
                salaryBonus = 300;
                break;
            case 10:
                salaryBonus = 350;
                break;
            case 11:
                salaryBonus = 440;
                break;
            case 12:
                salaryBonus = 540;
                break;
            case 13:
                salaryBonus = 600;
                break;
            case 14:
                salaryBonus = 700;
                break;
            case 15:
                salaryBonus = 820;
                break;
            case 16:
                salaryBonus = 925;
                break;
            case 17:
                salaryBonus = 1000;
                break;
            case 18:
                salaryBonus = 1100;
                break;
            case 19:
                salaryBonus = 1200;
                break;
            case 20:
                salaryBonus = 1300;
                break;
            default:
                salaryBonus = 1500;
                break;
        }

        // Tripling applies to every case; for example, level 5 returns 450 and level 20 returns
        // 3900.
        return salaryBonus * 3;
    }

    /// <summary>
    /// Returns the larger of the passed salary and a floor of (rounded quarter-age + level * 10) *
    /// 4. For example, with age 40 and level 3 the floor is (10 + 30) * 4 = 160, so a salary of 120
    /// becomes 160 while 200 stays 200.
    /// </summary>
    public static int GetMinSalarForCharacterBasedOnLevel(BaseClass bc, int salary)
    {
        // Dasar: makin tinggi level, makin mahal minimal kontrak
        int ageBase = Utility.RoundToInt(bc.CharacterInfo.GetAge() * 0.25f);
        // This is a float, so the sum and the Max below are computed in float before the final
        // rounding.
        float levelMultiplier = bc.CurrentCharacterLevel * 10f;
        return Utility.RoundToInt(Mathf.Max((ageBase + levelMultiplier) * 4f, (float)salary));
    }

    /// <summary>
    /// Writes four fields in a fixed order that LoadData reads back. Adding or reordering a field
    /// needs the same change in both methods, and saves written in the old order will then no
    /// longer read correctly.
    /// </summary>
    public void SaveData(ES2Writer writer)
    {
        writer.Write(ContractLength);
        writer.Write(RemainingContractTime);
        writer.Write(mYearlySalary);
        writer.Write(HireDate);
    }

    /// <summary>
    /// Reads the values in the order SaveData wrote them and overwrites this instance's fields;
    /// SignOnBonus keeps whatever value it already had.
    /// </summary>
    public void LoadData(ES2Reader reader)
    {
        ContractLength = reader.Read<int>();
        RemainingContractTime = reader.Read<int>();
        mYearlySalary = reader.Read<int>();
        HireDate = reader.Read<int>();
    }

    public static void ContractExpired(BaseClass bc)
    {
    }
}
