/// <summary>
/// The six hex directions; Hexagon.GetHexDirection maps angle sectors onto them.
/// </summary>
public enum HexDirection
{
    NorthEast,
    East,
    SouthEast,
    SouthWest,
    West,
    NorthWest
}
