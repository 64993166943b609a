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
        throw new System.NotImplementedException();
    }
}
