using UnityEngine;

/// <summary>
/// Unity's part: what the engine does before the game's code runs.
/// </summary>
public static class Host
{
    /// <summary>
    /// A fresh game: an empty scene with the Boot object.
    /// </summary>
    public static Boot StartGame()
    {
        EngineLoop.Reset();
        Debug.unityLogger.logEnabled = false;
        return new GameObject("Boot").AddComponent<Boot>();
    }
}
