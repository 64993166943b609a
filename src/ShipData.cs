/// <summary>
/// A ship's name, description, cost and speed.
/// </summary>
public class ShipData
{
    public string Name = "";
    public string Description = "";
    public float Cost;
    public float Speed;
}
