/// <summary>
/// Current and maximum durability; the display rounds both up, so 12.2 of 40 shows "13/40".
/// </summary>
public class ItemDurability
{
    public float CurrentDurability;
    public float MaxDurability;

    public string DurabilityDisplay
    {
        get { return UnityEngine.Mathf.CeilToInt(CurrentDurability) + "/" + UnityEngine.Mathf.CeilToInt(MaxDurability); }
    }
}
