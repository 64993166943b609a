/*
 * Base for screens that take input: each registers with the input manager whenever it is enabled
 * and unregisters when closed. A subclass makes Cancel close the screen by calling
 * AddCloseOnCancel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen that takes the player's input while it is open.
/// </summary>
public class InputHandlerBase : MonoBehaviour
{
    protected bool HasSoloFocus { get; set; }
    protected List<HintObject> Hints { get; set; } = new List<HintObject>();

    private bool mCloseOnCancel;

    public virtual void OnEnable()
    {
        TioInputManager.Instance.Register(this);
    }

    protected void AddCloseOnCancel()
    {
        mCloseOnCancel = true;
    }

    public void OnCancel()
    {
        if (mCloseOnCancel)
        {
            OnCloseButton();
        }
    }

    protected virtual void OnCloseButton()
    {
        TioInputManager.Instance.Unregister(this);
    }
}
