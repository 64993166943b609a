using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A view inside a town, drawn over its background picture.
/// </summary>
public class TownScreenBase : MonoBehaviour
{
    [SerializeField] protected Image Background;

    protected virtual string BgTextureLoc
    {
        get { throw new System.NotImplementedException(); }
    }
}
