/*
 * SaveGame writes the guild's scalar values and then counted lists of history, items, characters,
 * mentorships and temporary members as one flat sequence. LoadGame reads the same sequence back,
 * in the same order, into the current guild. The stream only tags each value's type, so any change
 * to the order in one method must be mirrored in the other. IsCurrentlyLoadingFile is set for the
 * span of a load.
 */
using System;
using UnityEngine;

/// <summary>
/// Saves the guild to a file and loads it back.
/// </summary>
public class SaveLoadManager : MonoBehaviour
{
    public static SaveLoadManager Instance;

    public bool IsCurrentlyLoadingFile { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    public void SaveGame(string path)
    {
        GuildManager guild = GuildManager.Instance;
        ES2Writer writer = ES2Writer.Create(path);
        writer.Write(guild.Gold);
        writer.Write(guild.CompanyName);
        writer.Write(guild.Renown);
        writer.Write(guild.Title);
        writer.Write(guild.SigilId);
        writer.Write(guild.FlagBGId);
        // Every list is preceded by its count, which is how LoadGame knows how many entries to
        // read.
        writer.Write(guild.History.Count);
        foreach (GuildHistoryNote note in guild.History)
        {
            note.SaveData(writer);
        }
        writer.Write(guild.Inventory.Count);
        foreach (Item item in guild.Inventory)
        {
            // An item is saved as its template id plus its generated id, and LoadGame rebuilds it
            // from the template.
            writer.Write(item.uniqueID);
            writer.Write(item.generatedUniqueId.ToString());
            // Durability is written only for Equipment, and LoadGame applies the same check to
            // know whether a value follows.
            if (item is Equipment)
            {
                writer.Write(((Equipment)item).Durability.CurrentDurability);
            }
        }
        writer.Write(guild.Characters.Count);
        foreach (BaseClass character in guild.Characters)
        {
            // LoadGame passes this name to Type.GetType, so it must resolve to a type; otherwise
            // CreateInstance gets null and throws.
            writer.Write(character.ClassName);
            character.SaveData(writer);
        }
        writer.Write(guild.Mentorships.Count);
        foreach (GuildMentorObject mentorship in guild.Mentorships)
        {
            mentorship.SaveData(writer);
        }
        writer.Write(guild.TempPartyMembers.Count);
        foreach (TempPartyMember member in guild.TempPartyMembers)
        {
            member.SaveData(writer);
        }
        writer.Save();
        // The writer is disposed only after Save has written the bytes to the file.
        writer.Dispose();
        Debug.Log("Saved the game to " + path);
    }

    /// <summary>
    /// Reads a saved game into a fresh one. Worn gear is found again a few frames later, once the
    /// whole file has been read.
    /// </summary>
    public void LoadGame(string path)
    {
        // If any read throws, the method leaves with this flag still true.
        IsCurrentlyLoadingFile = true;
        GuildManager guild = GuildManager.Instance;
        ES2Reader reader = ES2Reader.Create(path);
        guild.ModifyGold(reader.Read<int>(), GuildManager.GoldOriginType.StartingCoin);
        guild.CompanyName = reader.Read<string>();
        guild.ModifyRenown(reader.Read<int>());
        guild.Title = reader.Read<string>();
        guild.SigilId = reader.Read<string>();
        guild.FlagBGId = reader.Read<string>();
        int count = reader.Read<int>();
        for (int i = 0; i < count; i++)
        {
            GuildHistoryNote note = new GuildHistoryNote();
            note.LoadData(reader);
            guild.History.Add(note);
        }
        count = reader.Read<int>();
        for (int i = 0; i < count; i++)
        {
            // An id with no template throws here.
            Item item = DynamicDataManager.Instance.LootManager.GetCopyOfItem(reader.Read<string>());
            item.generatedUniqueId = new ShortGuid(reader.Read<string>());
            if (item is Equipment)
            {
                ((Equipment)item).Durability.CurrentDurability = reader.Read<float>();
            }
            guild.AddItemToGuildInventory(item, true, false);
        }
        count = reader.Read<int>();
        for (int i = 0; i < count; i++)
        {
            BaseClass character = (BaseClass)Activator.CreateInstance(Type.GetType(reader.Read<string>()));
            // Init runs first, so everything LoadData reads is applied over what Init set.
            character.Init(true, "", "", -1);
            character.LoadData(reader);
            guild.Characters.Add(character);
            // Each loaded character is also registered with the realm simulation, so FindCharacter
            // can find it.
            RealmSimManager.Instance.Characters.Add(character);
        }
        count = reader.Read<int>();
        for (int i = 0; i < count; i++)
        {
            GuildMentorObject mentorship = new GuildMentorObject();
            mentorship.LoadData(reader);
            guild.Mentorships.Add(mentorship);
        }
        count = reader.Read<int>();
        for (int i = 0; i < count; i++)
        {
            TempPartyMember member = new TempPartyMember();
            member.LoadData(reader);
            guild.TempPartyMembers.Add(member);
        }
        reader.Dispose();
        IsCurrentlyLoadingFile = false;
        Debug.Log("Loaded the game from " + path);
    }
}
