/*
 * Covers the town hub's three badges: new contracts, bounties, and finished quests to turn in.
 * Town starts a game, opens a hub through TownJob from lists of contract, bounty and
 * finished-quest names, and calls UpdateNotifications, which brings the badges in line with those
 * lists and removes a badge whose list is empty. Clicking the contract badge opens a GenPop under
 * PopupManager, and a contract button or the bounty badge then opens a QuestListScreen inside the
 * hub, which Accept and Decline close. Each turn-in click takes one quest from
 * GuildManager.FinishedQuests, paying gold and renown and writing a history note. Destroyed
 * objects are checked with Unity's overloaded ==, which treats them as null.
 */
using TIO.Quests;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class TownTests
{
    /// <summary>
    /// Shared empty list for a badge that should have nothing to show.
    /// </summary>
    private static readonly string[] None = new string[0];

    private static InTownHubScreen Town(string[] contracts, string[] bounties, string[] finished)
    {
        TestGame.Start();
        InTownHubScreen hub = TownJob.OpenTown(contracts, bounties, finished);
        hub.UpdateNotifications();
        return hub;
    }

    private static GenPop OpenContracts(InTownHubScreen hub)
    {
        // The popup is found under PopupManager, not under the hub.
        TownJob.Find<NewQuestNotification>(hub).OnPointerClick(new PointerEventData());
        return PopupManager.Instance.GetComponentInChildren<GenPop>();
    }

    [Fact]
    public void ContractBadgeSlidesInAndOpensThePopupThenTheQuestScreen()
    {
        InTownHubScreen hub = Town(new[] { "Mill", "Caravan" }, None, None);
        NewQuestNotification badge = TownJob.Find<NewQuestNotification>(hub);
        RectTransform image = (RectTransform)badge.transform.Find("Image");
        // The badge image starts above 200 and slides down, and after 100 frames it rests at 0.
        Assert.True(image.anchoredPosition.y > 200f);
        EngineLoop.Frames(100);
        Assert.Equal(0f, image.anchoredPosition.y);
        // The badge text counts the contracts on offer, 2 here.
        Assert.Equal("2", badge.transform.Find("Text").GetComponent<TextMeshProUGUI>().text);

        GenPop pop = OpenContracts(hub);
        QuestContractButton[] buttons = pop.GetComponentsInChildren<QuestContractButton>();
        Assert.Equal("Contracts Available", pop.Title.text);
        // Buttons appear in the order the contract names were given.
        Assert.Equal(new[] { "Mill", "Caravan" }, System.Array.ConvertAll(buttons, b => b.NameText.text));

        // Picking the second contract closes the popup and opens that quest's screen inside the
        // hub, with the hub as its Screen.
        buttons[1].OnPointerClick(new PointerEventData());
        QuestListScreen screen = hub.GetComponentInChildren<QuestListScreen>();
        Assert.True(pop == null);
        Assert.Same(hub, screen.Screen);
        Assert.Equal(hub.City.Quests[1].QuestIntro, screen.IntroText.text);
    }

    [Fact]
    public void BountyBadgeOpensTheFirstBountysView()
    {
        InTownHubScreen hub = Town(new[] { "Mill" }, new[] { "Red Hand", "Grey Fox" }, None);
        TownJob.Find<NewBountyNotification>(hub).OnPointerClick(new PointerEventData());
        // The bounty badge skips the popup and goes straight to the first bounty.
        Assert.Null(PopupManager.Instance.GetComponentInChildren<GenPop>());
        Assert.Equal(hub.City.Bounties[0].QuestIntro, hub.GetComponentInChildren<QuestListScreen>().IntroText.text);
    }

    [Fact]
    public void TurnInPaysNotesAndRemovesTheBadgeAtZero()
    {
        InTownHubScreen hub = Town(new[] { "Mill" }, None, new[] { "Camp", "Crypt" });
        WorldInfo.Instance.CurrentDaySinceStartOfTime = 7;
        CompleteQuestNotification badge = TownJob.Find<CompleteQuestNotification>(hub);
        CachedQuest second = GuildManager.Instance.FinishedQuests[1];

        // The first click turns in only the first finished quest, Camp, on day 7: 100 gold, 5
        // renown and one history note.
        badge.OnPointerClick(new PointerEventData());
        Assert.Equal(100, GuildManager.Instance.Gold);
        Assert.Equal(5, GuildManager.Instance.Renown);
        GuildHistoryNote note = Assert.Single(GuildManager.Instance.History);
        Assert.Equal(("Completed Camp", 7, 5), (note.Description, note.Date, note.RenownChange));
        // The turned-in quest leaves the list, and the badge count drops to 1.
        Assert.Equal(new[] { second }, GuildManager.Instance.FinishedQuests);
        Assert.Equal("1", badge.transform.Find("Text").GetComponent<TextMeshProUGUI>().text);

        badge.OnPointerClick(new PointerEventData());
        // Crypt adds 200 gold and 10 renown, for totals of 300 and 15, and with the list now empty
        // the badge is destroyed.
        Assert.Equal((300, 15), (GuildManager.Instance.Gold, GuildManager.Instance.Renown));
        Assert.Equal(2, GuildManager.Instance.History.Count);
        Assert.True(badge == null);
    }

    [Fact]
    public void AcceptShowsTheIntroEventAndDeclineDatesTheQuest()
    {
        InTownHubScreen hub = Town(new[] { "Wolf Den" }, None, None);
        WorldInfo.Instance.CurrentDaySinceStartOfTime = 12;
        Quest quest = hub.City.Quests[0];

        QuestListScreen screen = hub.ShowQuestScreen(quest);
        // Accepting plays the quest's intro scripted scene, WolfDenIntro, and closes the list
        // screen; a click on the panel then dismisses the scene.
        screen.OnAccept();
        ScriptedScenePanel panel = (ScriptedScenePanel)QuestAndDialogueLoader.Instance.GetCurrentScriptedSceneUiPanel();
        Assert.Equal("WolfDenIntro", panel.EventName);
        Assert.True(screen == null);
        panel.OnPointerClick(new PointerEventData());
        Assert.True(QuestAndDialogueLoader.Instance.GetCurrentScriptedSceneUiPanel() == null);

        screen = hub.ShowQuestScreen(quest);
        screen.OnDecline();
        // Declining records the current day, 12, as the quest's last finish date and closes the
        // screen.
        Assert.Equal(12, quest.LastDateFinished);
        Assert.True(screen == null);
    }

    [Fact]
    public void AnEmptyListRemovesABadgeAtOnce()
    {
        InTownHubScreen hub = Town(new[] { "Mill" }, new[] { "Red Hand" }, new[] { "Camp" });
        MonoBehaviour[] badges = { TownJob.Find<NewQuestNotification>(hub), TownJob.Find<NewBountyNotification>(hub), TownJob.Find<CompleteQuestNotification>(hub) };
        Assert.All(badges, b => Assert.True(b != null));

        hub.City.Quests.Clear();
        hub.City.Bounties.Clear();
        GuildManager.Instance.FinishedQuests.Clear();
        // With all three lists empty, one update removes every badge, and the hub has no children
        // left.
        hub.UpdateNotifications();
        Assert.All(badges, b => Assert.True(b == null));
        Assert.Equal(0, hub.transform.childCount);
    }

    [Fact]
    public void ReopeningThePopupReusesTheCachedQuestOfANode()
    {
        InTownHubScreen hub = Town(new[] { "Mill", "Caravan" }, None, None);
        QuestContractButton[] first = OpenContracts(hub).GetComponentsInChildren<QuestContractButton>();
        first[0].OnPointerClick(new PointerEventData());
        QuestContractButton[] second = OpenContracts(hub).GetComponentsInChildren<QuestContractButton>();

        // Reopening the popup reuses each node's cached quest instead of building a new one, and
        // each node keeps its own.
        Assert.Same(first[0].Quest, second[0].Quest);
        Assert.Same(first[1].Quest, second[1].Quest);
        Assert.NotSame(first[0].Quest, first[1].Quest);
        // The cached entry's Quest member points at the city's quest.
        Assert.Same(hub.City.Quests[0], first[0].Quest.Quest);
    }

    [Fact]
    public void ATurnInClickWithNothingLeftStillRemovesTheBadge()
    {
        InTownHubScreen hub = Town(new[] { "Mill" }, None, new[] { "Camp" });
        CompleteQuestNotification badge = TownJob.Find<CompleteQuestNotification>(hub);
        GuildManager.Instance.FinishedQuests.Clear();

        // With nothing left, TurnInQuest still removes the badge without paying or adding a note.
        badge.TurnInQuest();
        Assert.True(badge == null);
        Assert.Equal(0, GuildManager.Instance.Gold);
        Assert.Empty(GuildManager.Instance.History);
    }

    [Fact]
    public void HoveringShowsAndHidesTheHighlight()
    {
        InTownHubScreen hub = Town(new[] { "Mill" }, None, new[] { "Camp" });
        NewQuestNotification contracts = TownJob.Find<NewQuestNotification>(hub);
        CompleteQuestNotification turnIn = TownJob.Find<CompleteQuestNotification>(hub);
        GameObject[] highlights = { contracts.transform.Find("Highlight").gameObject, turnIn.transform.Find("Highlight").gameObject };
        Assert.All(highlights, h => Assert.False(h.activeSelf));

        contracts.OnPointerEnter(new PointerEventData());
        turnIn.OnPointerEnter(new PointerEventData());
        // Each badge has its own Highlight child, which is shown on pointer enter and hidden on
        // exit.
        Assert.All(highlights, h => Assert.True(h.activeSelf));

        contracts.OnPointerExit(new PointerEventData());
        turnIn.OnPointerExit(new PointerEventData());
        Assert.All(highlights, h => Assert.False(h.activeSelf));
    }
}
