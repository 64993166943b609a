/*
 * Shows a badge counting completed quests waiting to be turned in, and slides its image into place
 * each time it is enabled. SetQuest keeps the caller's list itself rather than a copy. Each click
 * hands the first quest to GuildManager and removes it from that shared list, and the badge
 * destroys itself once the list is empty.
 */
using FFTGame;
using System.Collections;
using System.Collections.Generic;
using TinyTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CompleteQuestNotification : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public List<CachedQuest> Quests { get { return mQuests; } }

    private List<CachedQuest> mQuests;
    public InTownHubScreen Screen;

    [SerializeField]
    private TextMeshProUGUI Text;
    [SerializeField]
    private RectTransform Image;
    [SerializeField]
    private GameObject Highlight;

    /// <summary>
    /// This runs on every enable, so reactivating the badge replays the slide-in and clears any
    /// leftover hover highlight.
    /// </summary>
    public void OnEnable()
    {
        Highlight.SetActive(false);
        StartCoroutine(_show());
    }

    public void SetQuest(List<CachedQuest> quests, QuestGiverLoc loc)
    {
        mQuests = quests;
        Text.SetText(quests.Count.ToString());

        // An empty list removes the badge; Unity's Destroy takes effect at the end of the frame.
        if (quests.Count == 0)
        {
            Destroy(gameObject);
        }
    }

    private IEnumerator _show()
    {
        FloatTween tween = new FloatTween();
        // This tweens the image's y offset from 250 down to 0 over 1.5 seconds with a sine
        // ease-out, advancing once per frame.
        tween.Start(250.0f, 0.0f, 1.5f, ScaleFuncs.SineEaseOut);
        while (tween.State == ETweenState.Running)
        {
            tween.Update(Time.deltaTime);

            Image.anchoredPosition = new Vector2(0f, tween.CurrentValue);

            yield return null;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        TurnInQuest();
    }

    public void TurnInQuest()
    {
        // Only one quest is turned in per call, always the one at index 0.
        if(mQuests.Count > 0)
        {
            var quest = mQuests[0];
            GuildManager.Instance.TurnInQuest(quest, Screen.CheckForNextQuestComplete, false, false);
            if (mQuests.Contains(quest))
            {
                mQuests.Remove(quest);
            }
        }


        if (mQuests.Count == 0)
        {
            Destroy(gameObject);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Highlight.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Highlight.SetActive(false);
    }
}
