using UnityEngine;

/// <summary>
/// The marker shown over a target seen only partly.
/// </summary>
public class PartialLoSBlockedCell : MonoBehaviour
{
    public Cell Cell { get; set; }
}
