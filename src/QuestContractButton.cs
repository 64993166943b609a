using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One contract in the contracts popup; a click opens its details.
/// </summary>
public class QuestContractButton : MonoBehaviour, IPointerClickHandler
{
    public TextMeshProUGUI NameText;

    public InTownHubScreen Screen { get; set; }
    public GenPop Popup { get; set; }
    public CachedQuest Quest { get; private set; }

    public void SetQuest(CachedQuest quest, QuestGiverLoc loc)
    {
        Quest = quest;
        NameText.SetText(quest.Quest.Name);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Destroy(Popup.gameObject);
        Screen.ShowQuestScreen(Quest.Quest);
    }
}
