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

    public void SetLabel(string label, string placeholder, Action onChange)
    {
        throw new NotImplementedException();
    }

    public void SetDisplayText(string text)
    {
        throw new NotImplementedException();
    }

    public string GetDisplayText()
    {
        throw new NotImplementedException();
    }
}
