/*
 * Keeps three badges on the hub: new contracts, new bounties and quests ready to turn in. Each
 * badge is built from its prefab once and gets a fresh quest list on every update. The contract
 * and bounty badges read the current city's lists at the notice board, and the turn-in badge reads
 * the guild's finished quests. Quest detail screens are created as children of the hub.
 */
using UnityEngine;

/// <summary>
/// The in-town hub, with its contract, bounty and turn-in badges.
/// </summary>
public class InTownHubScreen : TownHubScreen
{
    private NewQuestNotification mQuestBadge;
    private NewBountyNotification mBountyBadge;
    private CompleteQuestNotification mCompleteBadge;

    public void UpdateNotifications()
    {
        // Badge reuses an existing badge and instantiates only on the first call or after the
        // badge was destroyed, because Unity's null check is true for destroyed objects.
        mQuestBadge = Badge(mQuestBadge, "Prefabs/UI/City/NewQuestNotification.prefab");
        mQuestBadge.Screen = this;
        mQuestBadge.SetQuest(City.Quests, QuestGiverLoc.NoticeBoard);

        mBountyBadge = Badge(mBountyBadge, "Prefabs/UI/City/NewBountyNotification.prefab");
        mBountyBadge.Screen = this;
        mBountyBadge.SetQuest(City.Bounties, QuestGiverLoc.NoticeBoard);

        CheckForNextQuestComplete();
    }

    public void CheckForNextQuestComplete()
    {
        mCompleteBadge = Badge(mCompleteBadge, "Prefabs/UI/City/CompleteQuestNotification.prefab");
        mCompleteBadge.Screen = this;
        mCompleteBadge.SetQuest(GuildManager.Instance.FinishedQuests, QuestGiverLoc.Guild);
    }

    public void OnBountyButtonClicked()
    {
        // Opens only the first bounty; a city with no bounties makes this throw.
        ShowQuestScreen(City.Bounties[0]);
    }

    /// <summary>
    /// Opens the details screen of a contract or bounty over the hub.
    /// </summary>
    public QuestListScreen ShowQuestScreen(Quest quest)
    {
        // Parented to the hub, so the screen goes away when the hub is destroyed.
        QuestListScreen screen = Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/City/QuestListScreen.prefab"), transform).GetComponent<QuestListScreen>();
        screen.Screen = this;
        screen.UpdateQuestInfo(quest);
        return screen;
    }

    private T Badge<T>(T badge, string path) where T : MonoBehaviour
    {
        if (badge == null)
        {
            badge = Instantiate(Loader.Instance.LoadAsset(path), transform).GetComponent<T>();
        }
        return badge;
    }
}
