/// <summary>
/// The player's options; PanToOnTurn holds a PanOn value.
/// </summary>
public class SystemOptions
{
    public int PanToOnTurn = (int)PanOn.Always;
}
