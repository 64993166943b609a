using TMPro;
using UnityEngine;

/// <summary>
/// A general popup: a title, a text and a list of buttons.
/// </summary>
public class GenPop : MonoBehaviour
{
    public TextMeshProUGUI Title;
    public TextMeshProUGUI Text;
    public RectTransform List;

    public int ListSpacingY { get; set; }
    public int MaxHeight { get; set; }

    private float mListCellHeight;

    public void SetListCellHeight(float height)
    {
        mListCellHeight = height;
    }

    /// <summary>
    /// Stacks the button under those already in the list; the list grows up to MaxHeight.
    /// </summary>
    public void AddCustomButton(GameObject button)
    {
        RectTransform rect = (RectTransform)button.transform;
        rect.SetParent(List, false);
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, mListCellHeight);
        rect.anchoredPosition = new Vector2(0f, -(List.childCount - 1) * (mListCellHeight + ListSpacingY));
        List.sizeDelta = new Vector2(List.sizeDelta.x, Mathf.Min(List.childCount * (mListCellHeight + ListSpacingY) - ListSpacingY, MaxHeight));
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }
}
