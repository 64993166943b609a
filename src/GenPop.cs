using UnityEngine;

/// <summary>
/// A general popup: a title, a text and a list of buttons.
/// </summary>
public class GenPop : MonoBehaviour
{
    public int ListSpacingY { get; set; }
    public int MaxHeight { get; set; }

    public void SetListCellHeight(float height)
    {
        throw new System.NotImplementedException();
    }

    public void AddCustomButton(GameObject button)
    {
        throw new System.NotImplementedException();
    }

    public void Show(bool show)
    {
        throw new System.NotImplementedException();
    }
}
