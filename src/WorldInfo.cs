/*
 * A static instance set in Awake that holds the world map and the current day.
 */
using UnityEngine;

public class WorldInfo : MonoBehaviour
{
    public static WorldInfo Instance;

    public WorldMap WorldMap { get; private set; } = new WorldMap();
    public int CurrentDaySinceStartOfTime { get; set; }

    private void Awake()
    {
        Instance = this;
    }
}
