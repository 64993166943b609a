/*
 * A static instance exposing the scripted scene panel that ShowScriptedEvent set last. Once that
 * panel destroys itself, Unity's equality reports the field as null.
 */
using UnityEngine;

namespace TIO.Quests
{
    /// <summary>
    /// Knows which scripted scene is on screen.
    /// </summary>
    public class QuestAndDialogueLoader : MonoBehaviour
    {
        public static QuestAndDialogueLoader Instance;

        public MonoBehaviour CurrentScriptedScenePanel;

        private void Awake()
        {
            Instance = this;
        }

        public MonoBehaviour GetCurrentScriptedSceneUiPanel()
        {
            return CurrentScriptedScenePanel;
        }
    }
}
