using UnityEngine;

/// <summary>
/// A stage object the pointer can be over.
/// </summary>
public class BaseMouseOverObject : MonoBehaviour
{
}
