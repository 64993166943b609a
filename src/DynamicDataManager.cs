using UnityEngine;

/// <summary>
/// The game data read from the working data folder.
/// </summary>
public class DynamicDataManager : MonoBehaviour
{
    public static DynamicDataManager Instance;

    public LootManager LootManager { get; private set; } = new LootManager();

    private void Awake()
    {
        Instance = this;
        LootManager.LoadItems(GlobalPrefabs.Instance.DATA_FOLDER);
    }
}
