/*
 * A labelled field whose typing handler copies the typed value to the shown text and then runs the
 * change callback given to SetLabel. Calling SetDisplayText alone never runs that callback.
 */
using System;
using TMPro;
using UnityEngine;

/// <summary>
/// A labelled text field.
/// </summary>
public class TextInput : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI Label;
    [SerializeField] private TextMeshProUGUI Placeholder;
    [SerializeField] private TextMeshProUGUI Text;

    private Action mOnChange;

    public void SetLabel(string label, string placeholder, Action onChange)
    {
        Label.SetText(label);
        Placeholder.SetText(placeholder);
        mOnChange = onChange;
    }

    public void SetDisplayText(string text)
    {
        Text.SetText(text);
    }

    public string GetDisplayText()
    {
        return Text.text;
    }

    /// <summary>
    /// The input field's value-changed handler: what typing calls.
    /// </summary>
    public void OnInputValueChanged(string value)
    {
        SetDisplayText(value);
        // Runs after the text is set, so the callback reads the new value through GetDisplayText.
        mOnChange?.Invoke();
    }
}
