using System.IO;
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
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(File.ReadAllBytes(BgTextureLoc + ".png"));
        texture.name = BgTextureLoc + ".png";
        Background.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }
}
