using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game started as the example starts one, with a fixed random seed.
/// </summary>
public static class TestGame
{
    public static Boot Start()
    {
        Boot boot = Host.StartGame();
        Random.InitState(1);
        return boot;
    }
}
