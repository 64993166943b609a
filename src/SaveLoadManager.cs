using UnityEngine;

/// <summary>
/// Saves the guild to a file and loads it back.
/// </summary>
public class SaveLoadManager : MonoBehaviour
{
    public static SaveLoadManager Instance;

    public bool IsCurrentlyLoadingFile { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    public void SaveGame(string path)
    {
        throw new System.NotImplementedException();
    }

    public void LoadGame(string path)
    {
        throw new System.NotImplementedException();
    }
}
