/*
 * Pairs a hexagon tile with an attack-warning animation object.
 */
using UnityEngine;

public class HexTileAttackWarning
{
	public MyHexagon Hex;

	public GameObject Animation;
}
