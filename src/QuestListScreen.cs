/*
 * Shows a quest's intro text with accept and decline buttons stacked beneath it. UpdateQuestInfo
 * must be called before either button, because both use the stored quest. Accepting plays the
 * quest's intro event, declining stamps the current day as its last finish date, and both refresh
 * the hub's notifications and destroy the screen.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class QuestListScreen : MonoBehaviour
{
    public TextMeshProUGUI IntroText;
    public Button AcceptOption;
    public Button DeclineOption;

    public InTownHubScreen Screen;

    private Quest CurrentQuest;

    public void UpdateQuestInfo(Quest quest)
    {
        CurrentQuest = quest;

        IntroText.SetText(quest.QuestIntro);
        RectTransform textRect = IntroText.GetComponent<RectTransform>();
        RectTransform acceptRect = AcceptOption.GetComponent<RectTransform>();
        RectTransform declineRect = DeclineOption.GetComponent<RectTransform>();


        // The accept button sits one text height below the text. For example, text at y -100 with
        // a preferred height of 200 puts accept at -300 and decline 40 lower, at -340.
        acceptRect.anchoredPosition = textRect.anchoredPosition - new Vector2(0f, IntroText.preferredHeight);
        declineRect.anchoredPosition = acceptRect.anchoredPosition - new Vector2(0f, 40.0f);
    }

    public void OnAccept()
    {
        ScriptedDialogueSceneManager.Instance.ShowScriptedEvent(CurrentQuest.IntroEvent);
        Shutdown();
    }

    void Shutdown()
    {
        // Notifications are refreshed before the screen is destroyed, so the hub reflects the
        // accepted or declined quest.
        Screen.UpdateNotifications();
        Destroy(gameObject);
    }

    public void OnDecline()
    {
        CurrentQuest.LastDateFinished = WorldInfo.Instance.CurrentDaySinceStartOfTime;

        Shutdown();
    }
}
