using TMPro;
using UnityEngine;

/// <summary>
/// A MonoBehaviour with a label field and an empty rebind handler.
/// </summary>
public class KeyRebindButton : MonoBehaviour
{

    [SerializeField] private TextMeshProUGUI ActionLabel;

    public void OnRebindPressed()
    {
    }
}
