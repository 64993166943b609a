/*
 * Builds a sample guild, saves it to a file, then loads that file into a freshly started game,
 * printing the guild both times so the two listings can be compared. Load can also be run alone on
 * an existing file. Print reads from the managers the company data, history, inventory, characters
 * with their contracts and gear, mentorships and temporary members.
 */
using System;
using UnityEngine;

/// <summary>
/// J16: a guild is saved to a file and loaded back into a fresh game.
/// </summary>
public static class SaveJob
{
    /// <summary>
    /// Item ids fetched through the loot manager for the sample guild.
    /// </summary>
    public const string ArmorId = "ChainHauberk";
    public const string WeaponId = "TrainingSpear";
    public const string HelmId = "IronHelm";

    public static int Save(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: save <file>");
            return 2;
        }
        Host.StartGame();
        BuildGuild();
        SaveLoadManager.Instance.SaveGame(args[0]);
        Console.WriteLine("Saved to " + args[0] + ":");
        Print();
        Console.WriteLine();
        Console.WriteLine("Loaded into a fresh game:");
        // Ends by reloading the same file into a new game, so the second listing shows what came
        // back from the save.
        return Load(args);
    }

    public static int Load(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: load <file>");
            return 2;
        }
        Host.StartGame();
        SaveLoadManager.Instance.LoadGame(args[0]);
        // 30 engine frames are stepped after the load and before printing, so Print shows the
        // state after those frames.
        EngineLoop.Frames(30);
        Print();
        return 0;
    }

    /// <summary>
    /// The guild the save job writes: gold, renown, a title, two notes, a mentor in worn armour and a helm, her student with a
    /// default weapon, and a temporary member.
    /// </summary>
    public static void BuildGuild()
    {
        GuildManager guild = GuildManager.Instance;
        guild.CompanyName = "The Iron Spears";
        guild.ModifyGold(1250, GuildManager.GoldOriginType.StartingCoin);
        guild.ModifyRenown(5);
        guild.Title = "Captain";
        guild.History.Add(new GuildHistoryNote { Description = "The company was founded", Date = 0, RenownChange = 0 });
        guild.History.Add(new GuildHistoryNote { Description = "Cleared the bandit camp", Date = 12, RenownChange = 5 });
        // The current day is set to 20 before the hires and equals the mentorship's start day.
        WorldInfo.Instance.CurrentDaySinceStartOfTime = 20;
        Valkyrie mentor = new Valkyrie();
        mentor.Init(true, "Astrid", "Stormborn", 34);
        mentor.EquippedGear.EquipItem(DynamicDataManager.Instance.LootManager.GetCopyOfItem(ArmorId) as Equipment);
        // The 6 damage lands after the armour is put on but before the helm is, so the helm is not
        // worn when it is dealt.
        mentor.EquippedGear.OnDamageGear(6f);
        mentor.EquippedGear.EquipItem(DynamicDataManager.Instance.LootManager.GetCopyOfItem(HelmId) as Equipment);
        // HireCharacter returns the contract, and its remaining time is overwritten to 9 of the 12
        // months.
        guild.HireCharacter(mentor, 12).RemainingContractTime = 9;
        Valkyrie student = new Valkyrie();
        // Unlike the mentor, the student gets a default weapon before Init.
        student.DefaultWeapon = WeaponId;
        student.Init(true, "Runa", "Vale", 19);
        guild.HireCharacter(student, 8);
        guild.Mentorships.Add(new GuildMentorObject { Mentor = mentor, Student = student, StartDayOfMentorship = 20 });
        Valkyrie guest = new Valkyrie();
        guest.Init(true, "Sigrid", "Ashford", 41);
        // The guest joins as a temporary member tied to a quest node, not through HireCharacter.
        guild.TempPartyMembers.Add(new TempPartyMember { CharacterClass = guest, QuestNodeId = "node_7" });
    }

    private static void Print()
    {
        GuildManager guild = GuildManager.Instance;
        Console.WriteLine("Company: " + guild.CompanyName + ", gold " + guild.Gold + ", renown " + guild.Renown + ", title " + guild.Title);
        foreach (GuildHistoryNote note in guild.History)
        {
            Console.WriteLine("History: day " + note.Date + ", renown " + note.RenownChange + ": " + note.Description);
        }
        foreach (Item item in guild.Inventory)
        {
            Console.WriteLine("Item: " + ItemText(item));
        }
        foreach (BaseClass character in guild.Characters)
        {
            CharacterContract contract = character.Contract;
            Console.WriteLine("Character: " + CharacterText(character) + ", level " + character.CurrentCharacterLevel + ", HP " + character.GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue);
            Console.WriteLine("  contract: " + contract.ContractLength + " months, " + contract.RemainingContractTime + " left, salary " + contract.YearlySalaryBase + ", hired day " + contract.HireDate);
            Console.WriteLine("  armour: " + ItemText(character.EquippedGear.ArmorItem));
            Console.WriteLine("  weapon: " + ItemText(character.EquippedGear.WeaponItem));
            Console.WriteLine("  head: " + ItemText(character.EquippedGear.HeadItem));
        }
        foreach (GuildMentorObject mentorship in guild.Mentorships)
        {
            Console.WriteLine("Mentorship: " + CharacterText(mentorship.Mentor) + " teaches " + CharacterText(mentorship.Student) + " from day " + mentorship.StartDayOfMentorship);
        }
        foreach (TempPartyMember member in guild.TempPartyMembers)
        {
            Console.WriteLine("Temporary member: " + CharacterText(member.CharacterClass) + ", a " + member.CharacterClass.GetType().Name + " object, from node " + member.QuestNodeId);
        }
    }

    private static string CharacterText(BaseClass character)
    {
        // A null character prints as "nobody".
        return character == null ? "nobody" : character.CharacterInfo.FirstLastName + " (" + character.ClassName + ", age " + character.CharacterInfo.GetAge() + ", id " + character.UNIQUE_ID + ")";
    }

    private static string ItemText(Item item)
    {
        if (item == null)
        {
            return "none";
        }
        Equipment equipment = item as Equipment;
        // Only Equipment shows durability.
        string durability = equipment == null ? "" : ", durability " + equipment.Durability.CurrentDurability;
        // List.Contains decides whether the item is reported as in the guild inventory.
        string where = GuildManager.Instance.Inventory.Contains(item) ? "guild inventory" : "not in inventory";
        return item.uniqueID + " " + item.generatedUniqueId + durability + " [" + where + "]";
    }
}
