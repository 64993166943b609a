using TIO.Quests;
using UnityEngine;

/// <summary>
/// The start of the game: adds every manager to its GameObject.
/// </summary>
public class Boot : MonoBehaviour
{
    /// <summary>
    /// A build switch: false in this build.
    /// </summary>
    public static bool DEMO_MODE = false;

    private void Awake()
    {
        gameObject.AddComponent<SystemsManager>();
        gameObject.AddComponent<GlobalPrefabs>();
        gameObject.AddComponent<DynamicDataManager>();
        gameObject.AddComponent<Loader>();
        gameObject.AddComponent<WorldInfo>();
        gameObject.AddComponent<RealmSimManager>();
        gameObject.AddComponent<GuildManager>();
        gameObject.AddComponent<PartyManager>();
        gameObject.AddComponent<SaveLoadManager>();
        gameObject.AddComponent<PopupManager>();
        gameObject.AddComponent<ScriptedDialogueSceneManager>();
        gameObject.AddComponent<QuestAndDialogueLoader>();
        gameObject.AddComponent<CameraAnimManager>();
        gameObject.AddComponent<TioInputManager>();
        gameObject.AddComponent<CombatEngineTIO>();
    }
}
