using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for tests: a fresh scene with the Boot object, as the example starts one.
/// </summary>
public static class TestGame
{
    public static Boot Start()
    {
        EngineLoop.Reset();
        Debug.unityLogger.logEnabled = false;
        Random.InitState(1);
        return new GameObject("Boot").AddComponent<Boot>();
    }
}
