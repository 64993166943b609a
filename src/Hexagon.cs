public class Hexagon : Cell
{
    public static HexDirection GetHexDirection(Cell from, Cell to)
    {
        throw new System.NotImplementedException();
    }
}
