/// <summary>
/// The game's hex cell, with what stands on it.
/// </summary>
public class MyHexagon : Hexagon
{
    public HexObstacle Obstacle { get; set; }
}
