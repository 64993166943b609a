using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An item's slot picture; with ShowCostPotentially it also shows the item's cost.
/// </summary>
public class InvItemGraphic : MonoBehaviour
{
    [SerializeField]
    private Image Icon;

    [SerializeField]
    private TextMeshProUGUI CostText;

    public bool ShowCostPotentially { get; set; } = true;

    public void SetItem(Item item)
    {
        Icon.gameObject.SetActive(item != null);
        CostText.SetText((item != null && ShowCostPotentially) ? item.GetCost(true, true) + " " + Utility.CoinAbbrev : "");
    }
}
