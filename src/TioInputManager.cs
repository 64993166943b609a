using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands the player's input to the open screens: a cancel press goes to the screen opened last.
/// </summary>
public class TioInputManager : MonoBehaviour
{
    public static TioInputManager Instance;

    public bool ReticleVisible { get; private set; } = true;
    public List<InputHandlerBase> Handlers { get; private set; } = new List<InputHandlerBase>();

    private void Awake()
    {
        Instance = this;
    }

    public void SetReticleVisible(bool visible)
    {
        ReticleVisible = visible;
    }

    public void Register(InputHandlerBase handler)
    {
        Handlers.Remove(handler);
        Handlers.Add(handler);
    }

    public void Unregister(InputHandlerBase handler)
    {
        Handlers.Remove(handler);
    }

    /// <summary>
    /// The Escape key's handler.
    /// </summary>
    public void OnCancel()
    {
        Handlers.RemoveAll(h => h == null);
        if (Handlers.Count > 0)
        {
            Handlers[Handlers.Count - 1].OnCancel();
        }
    }
}
