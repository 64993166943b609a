/// <summary>
/// A single sub-stat, holding only its base value.
/// </summary>
public class CharacterSubStat
{
    public float BaseValue { get; set; }
}
