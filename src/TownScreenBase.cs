using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A view inside a town, drawn over its background picture.
/// </summary>
public abstract class TownScreenBase : MonoBehaviour
{
    [SerializeField] protected Image Background;

    protected abstract string BgTextureLoc { get; }

    private void Start()
    {
        Background.sprite = Utility.LoadSprite(BgTextureLoc + ".png");
    }
}
