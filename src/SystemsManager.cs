using System.Collections;
using UnityEngine;

public class SystemsManager : MonoBehaviour
{
    public static SystemsManager Instance;

    public DifficultyOptions DifficultyOptions { get; set; } = new DifficultyOptions();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs a coroutine for an object that is not a behaviour itself.
    /// </summary>
    public void StartChildCoroutine(IEnumerator routine)
    {
        StartCoroutine(routine);
    }
}
