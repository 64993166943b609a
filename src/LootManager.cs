using System.Collections.Generic;

/// <summary>
/// The item templates of the data folder; the game only ever hands out copies of them.
/// </summary>
public class LootManager
{
    public Dictionary<string, Item> Templates { get; private set; } = new Dictionary<string, Item>();

    public void LoadItems(string dataFolder)
    {
    }

    public Item GetCopyOfItem(string itemId)
    {
        throw new System.NotImplementedException();
    }
}
