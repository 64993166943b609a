/*
 * Cycles through a list of strings. SetTextList replaces the list and the arrow callbacks and
 * shows the first entry. The arrows wrap around and then pass the new index to their callback.
 */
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
    public string Tooltip { get; private set; }

    private int mIndex;
    private Action<int> mOnLeft;
    private Action<int> mOnRight;

    public void SetLabel(string label)
    {
        Label.SetText(label);
    }

    public void SetLabelTooltip(string tooltip)
    {
        Tooltip = tooltip;
    }

    public void SetTextList(List<string> list, Action<int> onLeft = null, Action<int> onRight = null)
    {
        TextList = list;
        mOnLeft = onLeft;
        mOnRight = onRight;
        // An empty list makes this call throw.
        SetIndex(0);
    }

    public void SetIndex(int index)
    {
        mIndex = index;
        ValueText.SetText(TextList[index]);
    }

    public int GetIndex()
    {
        return mIndex;
    }

    public void OnLeftArrow()
    {
        // Adding Count keeps the sum non-negative: with three entries at index 0, (0 + 3 - 1) % 3
        // gives 2, the last entry.
        SetIndex((mIndex + TextList.Count - 1) % TextList.Count);
        mOnLeft?.Invoke(mIndex);
    }

    public void OnRightArrow()
    {
        // At index 2 of three entries, (2 + 1) % 3 wraps to 0.
        SetIndex((mIndex + 1) % TextList.Count);
        mOnRight?.Invoke(mIndex);
    }
}
