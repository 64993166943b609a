using System.Collections.Generic;

/// <summary>
/// The world map's city nodes, keyed by city id.
/// </summary>
public class WorldMap
{
    public Dictionary<string, CityStageObject> CityNodes { get; private set; } = new Dictionary<string, CityStageObject>();
}
