/*
 * Sets up a home city whose port offers the given ships and destinations, opens the port on its
 * town hub and clicks through it like a player: first a ship button, then a destination button. It
 * prints the buttons at each step. Afterwards it prints the gold change, party speed, destination
 * city, the ship's use count and whether the hub still exists. Clicks go straight to the button's
 * onClick listeners.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// J12: the hub's port lists its ships; a ship click lists the destinations; a destination click embarks.
/// </summary>
public static class PortJob
{
    public static int Run(string[] args)
    {
        int to = Array.IndexOf(args, "--to");
        int pick = Array.IndexOf(args, "--pick");
        // The destination list ends at --pick if present. The check needs at least one ship before
        // --to, at least one city after it, and a ship and a destination after --pick.
        int end = pick < 0 ? args.Length : pick;
        if (to < 1 || end <= to + 1 || (pick >= 0 && pick + 2 >= args.Length))
        {
            Console.Error.WriteLine("usage: port <ship name:cost:speed>... --to <city>... [--pick <ship> <destination>]");
            return 2;
        }
        var ships = new List<ShipsToHire>();
        for (int i = 0; i < to; i++)
        {
            // Each ship is name:cost:speed with invariant-culture numbers; a ship with fewer than
            // three parts throws.
            string[] parts = args[i].Split(':');
            float speed = float.Parse(parts[2], CultureInfo.InvariantCulture);
            ships.Add(new ShipsToHire { Data = new ShipData { Name = parts[0], Description = "speed " + parts[2], Cost = float.Parse(parts[1], CultureInfo.InvariantCulture), Speed = speed } });
        }
        var cities = new List<string>(args[(to + 1)..end]);
        // Without --pick, the first ship and first destination are clicked. The error branch below
        // therefore only runs with --pick, when args[pick + 1] and args[pick + 2] exist.
        int shipIndex = pick < 0 ? 0 : ships.FindIndex(s => s.Data.Name == args[pick + 1]);
        int cityIndex = pick < 0 ? 0 : cities.IndexOf(args[pick + 2]);
        if (shipIndex < 0 || cityIndex < 0)
        {
            Console.Error.WriteLine("Unknown ship or destination: " + args[pick + 1] + " " + args[pick + 2]);
            return 1;
        }

        TownHubScreen hub = OpenPort(ships, cities);
        int goldBefore = GuildManager.Instance.Gold;
        Console.WriteLine("Port of " + hub.City.CityNameDisplay + ", ships:");
        Print(Buttons(hub));
        Console.WriteLine("Clicked " + ships[shipIndex].Data.Name + ", destinations:");
        // Button indexes reuse the positions in ships and cities, so the port's buttons are
        // expected to follow the order of those lists.
        Click(Buttons(hub)[shipIndex]);
        Print(Buttons(hub));
        Console.WriteLine("Clicked " + cities[cityIndex]);
        Click(Buttons(hub)[cityIndex]);

        CityStageObject destination = RealmSimManager.Instance.PlayerDestination;
        Console.WriteLine("Gold: " + goldBefore + " -> " + GuildManager.Instance.Gold);
        Console.WriteLine("Party speed: " + RealmSimManager.Instance.PlayerMovementSpeed.ToString(CultureInfo.InvariantCulture));
        Console.WriteLine("Destination: " + (destination == null ? "none" : destination.City.CityNameDisplay + " (" + destination.City.UniqueId + ")"));
        Console.WriteLine(ships[shipIndex].Data.Name + " times used: " + ships[shipIndex].TimesUsed);
        // Unity's == treats a destroyed object as null, so this shows whether the hub was
        // destroyed.
        Console.WriteLine("Hub gone: " + (hub == null));
        return 0;
    }

    /// <summary>
    /// Boot, the world map's city nodes, the home city with this port, and its hub with the port opened.
    /// </summary>
    public static TownHubScreen OpenPort(List<ShipsToHire> ships, List<string> destinations)
    {
        Host.StartGame();
        // The game starts here, and 500 starting gold is added before the port is built.
        GuildManager.Instance.ModifyGold(500, GuildManager.GoldOriginType.StartingCoin);
        CityDetails home = NewCity("Harbour");
        home.Port.CurrentShips = ships;
        foreach (string name in destinations)
        {
            home.Port.Destinations.Add(NewCity(name));
        }
        TownHubScreen hub = NewHub(home);
        hub.OnPortButton();
        EngineLoop.Frame();
        return hub;
    }

    public static CityDetails NewCity(string name)
    {
        CityDetails city = new CityDetails { UniqueId = name.ToLowerInvariant(), CityNameDisplay = name };
        CityStageObject node = new GameObject(name).AddComponent<CityStageObject>();
        node.City = city;
        // Cities are keyed by the lowercased name; e.g. "Harbour" is stored as "harbour". A
        // destination with the same lowercased name replaces the home node.
        WorldInfo.Instance.WorldMap.CityNodes[city.UniqueId] = node;
        return city;
    }

    public static TownHubScreen NewHub(CityDetails city)
    {
        TownHubScreen hub = new GameObject("TownHub").AddComponent<TownHubScreen>();
        hub.City = city;
        return hub;
    }

    public static PopupButtonObject[] Buttons(TownHubScreen hub)
    {
        // Only buttons under the hub's PortView are returned.
        return hub.GetComponentInChildren<PortView>().GetComponentsInChildren<PopupButtonObject>();
    }

    public static void Click(PopupButtonObject button)
    {
        button.GetComponentInChildren<Button>().onClick.Invoke();
    }

    private static void Print(PopupButtonObject[] buttons)
    {
        foreach (PopupButtonObject button in buttons)
        {
            Console.WriteLine("  \"" + button.GetComponentInChildren<TMPro.TextMeshProUGUI>().text + "\" at " + button.GetComponent<RectTransform>().anchoredPosition);
        }
    }
}
