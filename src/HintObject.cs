/// <summary>
/// A control hint shown at the bottom of a screen.
/// </summary>
public class HintObject
{
}
