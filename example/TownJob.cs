/*
 * Drives a town hub from the command line: it builds a city with named contracts, bounties and
 * finished quests, lets the hub slide its badges in, then clicks through them. Run sorts the
 * arguments into three lists. OpenTown turns them into quests on the city and on the guild, and
 * Find locates each badge by its exact type. The contract badge opens a popup whose first button
 * leads to the quest screen, where accepting shows a scripted event. The bounty badge leads to a
 * screen that is declined, and the turn-in badge is clicked until it is gone. Host.StartGame must
 * run before OpenTown, which uses the guild manager's instance.
 */
using System;
using System.Collections.Generic;
using TIO.Quests;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// J8-J11: the town hub's contract, bounty and turn-in badges, and the quest details screen.
/// </summary>
public static class TownJob
{
    public static int Run(string[] args)
    {
        // Index 0 holds contracts, 1 holds bounties and 2 holds finished quests, and a flag
        // switches which list later names go to. For example, "Wolves --bounty Bandit Ogre" gives
        // contracts [Wolves] and bounties [Bandit, Ogre].
        List<string>[] names = { new List<string>(), new List<string>(), new List<string>() };
        int list = 0;
        foreach (string arg in args)
        {
            // Any other flag keeps the current list, and because it starts with "--" it is not
            // added as a name.
            list = arg == "--bounty" ? 1 : arg == "--finished" ? 2 : list;
            if (!arg.StartsWith("--"))
            {
                names[list].Add(arg);
            }
        }
        // At least one contract is required, and exit code 2 marks a usage error.
        if (names[0].Count == 0)
        {
            Console.Error.WriteLine("usage: town <contract>... [--bounty <name>...] [--finished <name>...]");
            return 2;
        }
        Host.StartGame();
        WorldInfo.Instance.CurrentDaySinceStartOfTime = 42;
        InTownHubScreen hub = OpenTown(names[0], names[1], names[2]);
        hub.UpdateNotifications();
        // Gives the badges frames to move into place before their positions are printed.
        EngineLoop.Frames(100);
        Console.WriteLine("Badges in " + hub.City.CityNameDisplay + " after the slide-in:");
        PrintBadge("contracts", Find<NewQuestNotification>(hub));
        PrintBadge("bounties", Find<NewBountyNotification>(hub));
        PrintBadge("turn-in", Find<CompleteQuestNotification>(hub));

        Find<NewQuestNotification>(hub).OnPointerClick(new PointerEventData());
        GenPop pop = PopupManager.Instance.GetComponentInChildren<GenPop>();
        QuestContractButton[] buttons = pop.GetComponentsInChildren<QuestContractButton>();
        Console.WriteLine("Contract badge clicked: popup \"" + pop.Title.text + "\" with " + buttons.Length + " buttons");
        foreach (QuestContractButton button in buttons)
        {
            Console.WriteLine("  [" + button.NameText.text + "]");
        }

        buttons[0].OnPointerClick(new PointerEventData());
        QuestListScreen screen = hub.GetComponentInChildren<QuestListScreen>();
        // Unity's overloaded == reports a destroyed popup as null, which is how a closed popup
        // shows here.
        Console.WriteLine("[" + buttons[0].NameText.text + "] clicked: popup " + (pop == null ? "closed" : "open") + "; quest screen: " + screen.IntroText.text);
        screen.OnAccept();
        ScriptedScenePanel panel = (ScriptedScenePanel)QuestAndDialogueLoader.Instance.GetCurrentScriptedSceneUiPanel();
        Console.WriteLine("Accepted: scripted event " + panel.EventName + " shown");
        panel.OnPointerClick(new PointerEventData());
        Console.WriteLine("Event clicked: " + (QuestAndDialogueLoader.Instance.GetCurrentScriptedSceneUiPanel() == null ? "closed" : "still shown"));

        // This block runs only when bounties exist, because it reads Bounties[0].
        if (hub.City.Bounties.Count > 0)
        {
            Find<NewBountyNotification>(hub).OnPointerClick(new PointerEventData());
            screen = hub.GetComponentInChildren<QuestListScreen>();
            Console.WriteLine("Bounty badge clicked: quest screen: " + screen.IntroText.text);
            screen.OnDecline();
            Console.WriteLine("Declined: " + hub.City.Bounties[0].Name + " last finished on day " + hub.City.Bounties[0].LastDateFinished);
        }

        CompleteQuestNotification turnIn = Find<CompleteQuestNotification>(hub);
        // turnIn is never reassigned. The loop ends once a click destroys the badge, which Unity's
        // == then reports as null.
        while (turnIn != null)
        {
            turnIn.OnPointerClick(new PointerEventData());
            Console.WriteLine("Turn-in badge clicked: gold " + GuildManager.Instance.Gold + ", renown " + GuildManager.Instance.Renown + ", badge " + (turnIn == null ? "gone" : "shows " + turnIn.Quests.Count));
            foreach (GuildHistoryNote note in GuildManager.Instance.History)
            {
                Console.WriteLine("  day " + note.Date + ": " + note.Description + " (renown +" + note.RenownChange + ")");
            }
        }
        return 0;
    }

    /// <summary>
    /// A city with made-up contracts, bounties and finished quests, and its hub in the scene.
    /// </summary>
    public static InTownHubScreen OpenTown(IList<string> contracts, IList<string> bounties, IList<string> finished)
    {
        CityDetails city = new CityDetails { UniqueId = "harrowmere", CityNameDisplay = "Harrowmere" };
        for (int i = 0; i < contracts.Count; i++)
        {
            city.Quests.Add(MakeQuest(new Quest(), contracts[i], i));
        }
        for (int i = 0; i < bounties.Count; i++)
        {
            city.Bounties.Add(MakeQuest(new BountyQuest(), bounties[i], i));
        }
        for (int i = 0; i < finished.Count; i++)
        {
            // Finished quests go to the guild as cached quests, not to the city.
            GuildManager.Instance.FinishedQuests.Add(MakeQuest(new Quest(), finished[i], i).CreateCachedQuest());
        }
        // AddComponent runs the hub's Awake at once, so Awake sees no City, because City is
        // assigned only on the next line.
        InTownHubScreen hub = new GameObject("InTownHubScreen").AddComponent<InTownHubScreen>();
        hub.City = city;
        return hub;
    }

    /// <summary>
    /// The first component of exactly this type under the root (a bounty badge is also a NewQuestNotification).
    /// </summary>
    public static T Find<T>(Component root) where T : Component
    {
        // GetComponentsInChildren also returns the root itself and components of subclasses of T.
        foreach (T c in root.GetComponentsInChildren<T>())
        {
            // The exact-type test keeps a NewBountyNotification from being taken as a
            // NewQuestNotification.
            if (c.GetType() == typeof(T))
            {
                return c;
            }
        }
        // Returns null when no component of exactly type T is found.
        return null;
    }

    /// <summary>
    /// Rewards grow with the index, which restarts at 0 in each list: index 0 gives 100 gold and 5
    /// renown, and index 2 gives 300 and 15. IntroEvent drops spaces, so "Wolf Den" becomes
    /// "WolfDenIntro".
    /// </summary>
    private static T MakeQuest<T>(T quest, string name, int index) where T : Quest
    {
        quest.Name = name;
        quest.NodeName = name + " node";
        quest.QuestIntro = "A notice asks for sellswords: " + name + ". Will the company take it?";
        quest.IntroEvent = name.Replace(" ", "") + "Intro";
        quest.GoldReward = 100 * (index + 1);
        quest.RenownReward = 5 * (index + 1);
        return quest;
    }

    /// <summary>
    /// Reads the badge's children named Text and Image. The printed y is the Image's anchored
    /// position, which shows where the slide-in left it.
    /// </summary>
    private static void PrintBadge(string what, MonoBehaviour badge)
    {
        if (badge == null)
        {
            Console.WriteLine("  " + what + ": none");
            return;
        }
        RectTransform image = (RectTransform)badge.transform.Find("Image");
        Console.WriteLine("  " + what + ": " + badge.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>().text + " (at y " + image.anchoredPosition.y + ")");
    }
}
