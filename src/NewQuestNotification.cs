/*
 * Shows a badge counting the quests on offer at one quest-giver location, and slides its image in
 * each time it is enabled. A click opens a popup with one contract button per quest. Each button
 * gets a cached quest, and those cached quests are kept across clicks. Subclasses can replace the
 * click behaviour through the virtual OnPointerClick.
 */
using System.Collections;
using System.Collections.Generic;
using TinyTween;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using FFTGame;

public class NewQuestNotification : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public List<Quest> Quests { get { return mQuests; } }

    private List<Quest> mQuests;
    public GameObject QuestListScreenPrefab;
    public InTownHubScreen Screen;

    [SerializeField]
    private TextMeshProUGUI Text;
    [SerializeField]
    private RectTransform Image;
    [SerializeField]
    private GameObject Highlight;

    public QuestGiverLoc QuestGiverLoc;

    /// <summary>
    /// These are matched by the quest's NodeName, so opening the popup again reuses the same cached
    /// quest rather than creating a new one.
    /// </summary>
    private List<CachedQuest> CurrentlyCachedQuests = new List<CachedQuest>();

    public void OnEnable()
    {
        Highlight.SetActive(false);
        StartCoroutine(_show());
    }

    public void SetQuest(List<Quest> quests, QuestGiverLoc loc)
    {
        QuestGiverLoc = loc;
        mQuests = quests;
        Text.SetText(quests.Count.ToString());

        // An empty list removes the badge at the end of the frame; the location and label are
        // still set first.
        if (quests.Count == 0)
        {
            Destroy(gameObject);
        }
    }

    private IEnumerator _show()
    {
        FloatTween tween = new FloatTween();
        // The y offset eases from 250 to 0 over 1.5 seconds, one tween step per frame.
        tween.Start(250.0f, 0.0f, 1.5f, ScaleFuncs.SineEaseOut);
        while (tween.State == ETweenState.Running)
        {
            tween.Update(Time.deltaTime);

            Image.anchoredPosition = new Vector2(0f, tween.CurrentValue);

            yield return null;
        }
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        ShowQuest();
    }

    private void ShowQuest()
    {
        // The popup is laid out with 128-high cells spaced 40 apart and is capped at a height of
        // 580.
        GenPop pop = PopupManager.Instance.SpawnGenPop("Contracts Available", "", 808, "Prefabs/UI/Popup/Popup.prefab", true);
        pop.SetListCellHeight(128.0f);
        pop.ListSpacingY = 40;
        pop.MaxHeight = 580;

        foreach (Quest q in mQuests)
        {
            GameObject button = Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/City/QuestContractButton.prefab"));

            // Find returns null when no cached quest has this NodeName, and that null selects a
            // fresh cached quest below.
            CachedQuest existing = CurrentlyCachedQuests.Find(quest => quest.Quest.NodeName == q.NodeName);

            CachedQuest queue = existing == null ? q.CreateCachedQuest() : existing;

            button.GetComponent<QuestContractButton>().SetQuest(queue, QuestGiverLoc);
            button.GetComponent<QuestContractButton>().Screen = Screen;
            button.GetComponent<QuestContractButton>().Popup = pop;
            pop.AddCustomButton(button);

            // Only newly created entries are stored, so the cache holds no duplicates for a
            // NodeName.
            if(existing == null)
                CurrentlyCachedQuests.Add(queue);
        }

        pop.Show(true);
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
