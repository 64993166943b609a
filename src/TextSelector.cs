using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// A label with a value the player steps through with a left and a right arrow.
/// </summary>
public class TextSelector : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI Label;
    [SerializeField] private TextMeshProUGUI ValueText;

    public List<string> TextList { get; private set; } = new List<string>();

    public void SetLabel(string label)
    {
        throw new NotImplementedException();
    }

    public void SetLabelTooltip(string tooltip)
    {
        throw new NotImplementedException();
    }

    public void SetTextList(List<string> list, Action<int> onLeft = null, Action<int> onRight = null)
    {
        throw new NotImplementedException();
    }

    public void SetIndex(int index)
    {
        throw new NotImplementedException();
    }

    public int GetIndex()
    {
        throw new NotImplementedException();
    }
}
