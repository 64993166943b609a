/// <summary>
/// A hireable ship's data and how many times it was used.
/// </summary>
public class ShipsToHire
{
    public ShipData Data;
    public int TimesUsed;
}
