/*
 * Loads item templates from a JSON array, deserialising each entry into the class its itemType
 * picks, and keeps them by uniqueID. GetCopyOfItem hands out instantiated copies of these
 * templates, so LoadItems must run before any copy is asked for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// The item templates of the data folder; the game only ever hands out copies of them.
/// </summary>
public class LootManager
{
    /// <summary>
    /// IncludeFields fills public fields as well as properties, and the enum converter reads enum
    /// values that are written as names.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

    public Dictionary<string, Item> Templates { get; private set; } = new Dictionary<string, Item>();

    /// <summary>
    /// Reads Items.json; the item type picks the class, and every template starts at full durability.
    /// </summary>
    public void LoadItems(string dataFolder)
    {
        Templates.Clear();
        // The path is joined by plain concatenation, so dataFolder needs its trailing separator.
        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(dataFolder + "Items.json")))
        {
            foreach (JsonElement element in doc.RootElement.EnumerateArray())
            {
                // Enum.Parse throws on an itemType name the enum lacks, and that stops the whole
                // load.
                Item item = (Item)element.Deserialize(GetItemClass(Enum.Parse<ItemType>(element.GetProperty("itemType").GetString())), JsonOptions);
                if (item is Equipment equipment)
                {
                    equipment.Durability.CurrentDurability = equipment.Durability.MaxDurability;
                }
                // A repeated uniqueID overwrites the earlier template.
                Templates[item.uniqueID] = item;
            }
        }
    }

    private static Type GetItemClass(ItemType itemType)
    {
        switch (itemType)
        {
        case ItemType.Armor:
            return typeof(ArmorEquipment);
        case ItemType.Weapon:
            return typeof(WeaponEquipment);
        case ItemType.OffHand:
            return typeof(OffhandEquipment);
        case ItemType.Misc:
            return typeof(Item);
        default:
            return typeof(Equipment);
        }
    }

    public Item GetCopyOfItem(string itemId)
    {
        return UnityEngine.Object.Instantiate(Templates[itemId]);
    }
}
