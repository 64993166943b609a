using System;

public class Hexagon : Cell
{
    /// <summary>
    /// The one of the six directions nearest to the line from one cell to the other.
    /// </summary>
    public static HexDirection GetHexDirection(Cell from, Cell to)
    {
        int dq = to.Q - from.Q;
        int dr = to.R - from.R;
        double angle = Math.Atan2(-dr * Math.Sqrt(3) / 2, dq + dr / 2.0) * 180 / Math.PI;
        int sector = ((int)Math.Round(angle / 60) + 6) % 6;
        // Sectors counter-clockwise from east.
        HexDirection[] directions = { HexDirection.East, HexDirection.NorthEast, HexDirection.NorthWest, HexDirection.West, HexDirection.SouthWest, HexDirection.SouthEast };
        return directions[sector];
    }
}
