using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupButtonObject : MonoBehaviour
{
    public void SetText(string text)
    {
        throw new NotImplementedException();
    }

    public void SetCallback(Action callback)
    {
        throw new NotImplementedException();
    }

    public void Shutdown()
    {
        throw new NotImplementedException();
    }
}
