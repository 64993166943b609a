/*
 * Each ShowScriptedEvent call adds a new panel under this object and makes it the loader's current
 * panel. Earlier panels stay until they are clicked away.
 */
using TIO.Quests;
using UnityEngine;

public class ScriptedDialogueSceneManager : MonoBehaviour
{
    public static ScriptedDialogueSceneManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowScriptedEvent(string scriptedEvent)
    {
        ScriptedScenePanel panel = new GameObject("ScriptedScenePanel").AddComponent<ScriptedScenePanel>();
        panel.transform.SetParent(transform, false);
        panel.EventName = scriptedEvent;
        QuestAndDialogueLoader.Instance.CurrentScriptedScenePanel = panel;
    }
}
