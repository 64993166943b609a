/*
 * A button that runs whatever callback was set last. The click listener is hooked once in Awake,
 * and before any SetCallback or after Shutdown a click does nothing.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupButtonObject : MonoBehaviour
{
    [SerializeField] private Button Button;
    [SerializeField] private TextMeshProUGUI Text;

    private Action mCallback;

    private void Awake()
    {
        Button.onClick.AddListener(OnClick);
    }

    public void SetText(string text)
    {
        Text.text = text;
    }

    public void SetCallback(Action callback)
    {
        mCallback = callback;
    }

    public void Shutdown()
    {
        mCallback = null;
    }

    private void OnClick()
    {
        if (mCallback != null)
        {
            mCallback();
        }
    }
}
