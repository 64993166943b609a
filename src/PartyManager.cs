/*
 * Holds the party and the items it carries behind a static instance set in Awake. The alive-party
 * queries filter on IsAlive, and one of them orders the survivors by an enemy's hate.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The party out in the world: its members and the items it carries.
/// </summary>
public class PartyManager : MonoBehaviour
{
    public static PartyManager Instance;

    public List<BaseClass> Party = new List<BaseClass>();
    public List<Item> Inventory = new List<Item>();

    private void Awake()
    {
        Instance = this;
    }

    public List<BaseClass> GetCurrentAliveParty()
    {
        return Party.FindAll(c => c.IsAlive);
    }

    public List<BaseClass> GetCurrentAlivePartySortedByMostHated(BaseEnemy enemy)
    {
        // Highest hate comes first; the sort is stable, so members with equal hate keep their
        // party order.
        return GetCurrentAliveParty().OrderByDescending(c => enemy.GetHate(c)).ToList();
    }

    public void AddItemToInventory(Item item, bool b1)
    {
        if (item != null && !Inventory.Contains(item))
        {
            Inventory.Add(item);
        }
    }
}
