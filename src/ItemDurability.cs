public class ItemDurability
{
    public float CurrentDurability;
    public float MaxDurability;

    public string DurabilityDisplay
    {
        get { throw new System.NotImplementedException(); }
    }
}
