/*
 * Round-trips a guild built by SaveJob.BuildGuild through SaveLoadManager. The test saves to a
 * temp file, starts a new game, loads the file and lets the engine loop run frames before reading
 * the new GuildManager. Because the loaded guild is a different object, the checks compare ids,
 * names, numbers and history text. Worn gear is attached only after several frames, so the second
 * test reads the slots both before and after that delay.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
    /// <summary>
    /// Both tests write the same file; TestGame turns off parallel test runs, so they never write
    /// it at the same time.
    /// </summary>
    private static readonly string SavePath = Path.Combine(Path.GetTempPath(), "saveload-tests.sav");

    [Fact]
    public void SavedGuildComesBackInAFreshGame()
    {
        TestGame.Start();
        SaveJob.BuildGuild();
        GuildManager saved = GuildManager.Instance;
        // Set after BuildGuild so the save carries non-default sigil and flag ids.
        saved.SigilId = "WolfGold";
        saved.FlagBGId = "PlainRed";
        SaveLoadManager.Instance.SaveGame(SavePath);

        TestGame.Start();
        SaveLoadManager.Instance.LoadGame(SavePath);
        // Loading finishes over several frames, so 30 frames run before anything is read.
        EngineLoop.Frames(30);
        GuildManager guild = GuildManager.Instance;

        Assert.NotSame(saved, guild);
        Assert.Equal(1250, guild.Gold);
        Assert.Equal("The Iron Spears", guild.CompanyName);
        Assert.Equal(new object[] { 5, "Captain", "WolfGold", "PlainRed" }, new object[] { guild.Renown, guild.Title, guild.SigilId, guild.FlagBGId });
        Assert.Equal(new[] { "The company was founded", "Cleared the bandit camp" }, guild.History.ConvertAll(n => n.Description));
        Assert.Equal(5, guild.History[1].RenownChange);
        // Items are compared by template id joined with generated id, so each copy must keep its
        // own identity.
        Assert.Equal(saved.Inventory.ConvertAll(i => i.uniqueID + i.generatedUniqueId), guild.Inventory.ConvertAll(i => i.uniqueID + i.generatedUniqueId));
        Assert.Equal(((Equipment)saved.Inventory[0]).Durability.CurrentDurability, ((Equipment)guild.Inventory[0]).Durability.CurrentDurability);
        Assert.Equal(saved.Characters.ConvertAll(c => c.UNIQUE_ID), guild.Characters.ConvertAll(c => c.UNIQUE_ID));
        Assert.Equal("Astrid Stormborn", guild.Characters[0].CharacterInfo.FirstLastName);
        Assert.Equal(34, guild.Characters[0].CharacterInfo.GetAge());

        // Contracts keep length, time left, salary and hire date.
        CharacterContract before = saved.Characters[0].Contract;
        CharacterContract after = guild.Characters[0].Contract;
        // The values 12, 9 and 20 are expected back exactly, and the salary must match the saved
        // contract.
        Assert.Equal(new[] { 12, 9, before.YearlySalaryBase, 20 }, new[] { after.ContractLength, after.RemainingContractTime, after.YearlySalaryBase, after.HireDate });

        // The mentorship finds its two characters in the loaded roster.
        Assert.Same(guild.Characters[0], guild.Mentorships[0].Mentor);
        Assert.Same(guild.Characters[1], guild.Mentorships[0].Student);

        // The temporary member is rebuilt as its own class from the saved class name.
        TempPartyMember member = guild.TempPartyMembers[0];
        Assert.IsType<Valkyrie>(member.CharacterClass);
        Assert.Equal("Sigrid Ashford", member.CharacterClass.CharacterInfo.FirstLastName);
        Assert.Equal("node_7", member.QuestNodeId);
    }

    [Fact]
    public void WornGearIsFoundOnceLoadingHasSettled()
    {
        TestGame.Start();
        SaveJob.BuildGuild();
        Item savedWeapon = GuildManager.Instance.Characters[1].EquippedGear.WeaponItem;
        SaveLoadManager.Instance.SaveGame(SavePath);

        TestGame.Start();
        SaveLoadManager.Instance.LoadGame(SavePath);
        // The gear objects are taken right after LoadGame, before their slots are filled, and the
        // same objects are read again later.
        EquippedGear mentorGear = GuildManager.Instance.Characters[0].EquippedGear;
        EquippedGear studentGear = GuildManager.Instance.Characters[1].EquippedGear;
        EngineLoop.Frames(3);
        // After three frames the worn items are not yet linked back.
        Assert.Null(mentorGear.ArmorItem);

        EngineLoop.Frames(27);
        // After 30 frames in total, the armour and helmet slots hold the very items in the guild
        // inventory.
        Assert.Same(GuildManager.Instance.Inventory[0], mentorGear.ArmorItem);
        Assert.Same(GuildManager.Instance.Inventory[1], mentorGear.HeadItem);
        // The default weapon is not saved: a fresh copy of the class's weapon comes back instead.
        Assert.Equal(SaveJob.WeaponId, studentGear.WeaponItem.uniqueID);
        Assert.NotEqual(savedWeapon.generatedUniqueId, studentGear.WeaponItem.generatedUniqueId);
        // The fresh default weapon also stays out of the guild inventory.
        Assert.DoesNotContain(studentGear.WeaponItem, GuildManager.Instance.Inventory);
    }
}
