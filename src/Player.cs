using UnityEngine;

/// <summary>
/// Whoever plays a character's turn in combat.
/// </summary>
public abstract class Player : MonoBehaviour
{
    public abstract void Play(CellGrid cellGrid, BaseClass character);
}
