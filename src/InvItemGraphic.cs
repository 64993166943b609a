using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An item's slot picture; with ShowCostPotentially it also shows the item's cost.
/// </summary>
public class InvItemGraphic : MonoBehaviour
{
    public bool ShowCostPotentially { get; set; } = true;

    public void SetItem(Item item)
    {
        throw new System.NotImplementedException();
    }
}
