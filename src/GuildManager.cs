/*
 * Holds the player's company: gold, renown, identity strings, roster, stored items, history notes
 * and finished quests, all reached through the static Instance set on wake. StartCompany seeds
 * gold and identity from the campaign settings. Hiring gives a character a contract dated to the
 * current world day and registers it with both the guild and the realm simulation. Turning in a
 * finished quest pays gold and renown, logs a history note and drops the quest from the finished
 * list, then calls back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's mercenary company: gold, renown, roster, storage, history and quests.
/// </summary>
public class GuildManager : MonoBehaviour
{
    public enum GoldOriginType
    {
        StartingCoin,
        QuestReward,
        TravelCosts,
        Salary,
        Trade
    }

    public static GuildManager Instance;

    public GuildUpgrades Upgrades { get; private set; } = new GuildUpgrades();
    public int Gold { get; private set; }
    public int Renown { get; private set; }
    public string CompanyName = "";
    public string Title = "";
    public string SigilId = "";
    public string FlagBGId = "";
    public List<BaseClass> Characters = new List<BaseClass>();
    public List<Item> Inventory = new List<Item>();
    public List<GuildHistoryNote> History = new List<GuildHistoryNote>();
    public List<GuildMentorObject> Mentorships = new List<GuildMentorObject>();
    public List<TempPartyMember> TempPartyMembers = new List<TempPartyMember>();
    public List<CachedQuest> FinishedQuests = new List<CachedQuest>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Starts a new company with a campaign's settings.
    /// </summary>
    public void StartCompany(DifficultyOptions options)
    {
        // The cast truncates any fractional starting coin. Gold is added rather than set, so a
        // second call adds the starting coin again.
        ModifyGold((int)options.StartingCoin, GoldOriginType.StartingCoin);
        CompanyName = options.CompanyName;
        Title = options.MyTitle;
        SigilId = options.SigilId;
        FlagBGId = options.FlagBGId;
    }

    /// <summary>
    /// Hires the character for the given months at its base salary; its worn gear goes into the
    /// guild's storage.
    /// </summary>
    public CharacterContract HireCharacter(BaseClass character, int months)
    {
        // The base salary is computed from the character at hire time, and the contract starts on
        // the current world day.
        character.Contract = new CharacterContract(months, CharacterContract.CalculateBaseSalary(character), WorldInfo.Instance.CurrentDaySinceStartOfTime);
        character.EquippedGear.OnJoinGuild();
        Characters.Add(character);
        // Keeps the realm simulation from listing a character twice; the guild's own list is added
        // to without such a check.
        if (!RealmSimManager.Instance.Characters.Contains(character))
        {
            RealmSimManager.Instance.Characters.Add(character);
        }
        return character.Contract;
    }

    public void TurnInQuest(CachedQuest quest, Action onComplete, bool b1, bool b2)
    {
        ModifyGold(quest.Quest.GoldReward, GoldOriginType.QuestReward);
        ModifyRenown(quest.Quest.RenownReward);
        History.Add(new GuildHistoryNote { Description = "Completed " + quest.Quest.Name, Date = WorldInfo.Instance.CurrentDaySinceStartOfTime, RenownChange = quest.Quest.RenownReward });
        // Removed only after paying, and onComplete runs last, so the callback sees the updated
        // gold, renown and history.
        FinishedQuests.Remove(quest);
        onComplete();
    }

    public void AddItemToGuildInventory(Item item, bool b1, bool b2)
    {
        // Null and already-stored items are ignored, so each item object appears at most once in
        // the inventory.
        if (item == null || Inventory.Contains(item))
        {
            return;
        }
        Inventory.Add(item);
    }

    public Item GetItemByID(ShortGuid id)
    {
        // Matches on the generated per-copy id, not the template id, so two copies of one template
        // are told apart; null slots are skipped.
        return Inventory.Find(i => i != null && i.generatedUniqueId == id);
    }

    public void ModifyGold(int amount, GoldOriginType origin)
    {
        Gold += amount;
    }

    public void ModifyRenown(int amount)
    {
        Renown += amount;
    }
}
