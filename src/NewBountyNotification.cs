/*
 * Reuses the quest badge for bounties, but a click opens the hub's bounty screen instead of the
 * contract popup.
 */
using System.Collections.Generic;
using TinyTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class NewBountyNotification : NewQuestNotification, IPointerClickHandler
{
    public void SetQuest(List<BountyQuest> quests, QuestGiverLoc loc)
    {
        // The bounties are copied into a new List of Quest so that the base overload can take
        // them.
        List<Quest> qu = new List<Quest>();
        foreach(BountyQuest q in quests)
        {
            qu.Add(q);
        }
        base.SetQuest(qu, loc);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        Screen.OnBountyButtonClicked();
    }
}
