/*
 * Drives the port view through PortJob. OpenPort lists the ships for hire with three destinations;
 * the first click picks a ship and the next picks a destination. Choosing a destination charges
 * the ship's cost, sets the player's speed and destination in RealmSimManager, counts a use on the
 * ship and closes the hub. Ships builds new instances on each call, so TimesUsed starts at zero in
 * every test.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class PortTests
{
    private static List<ShipsToHire> Ships()
    {
        return new List<ShipsToHire>
        {
            new ShipsToHire { Data = new ShipData { Name = "Cog", Cost = 120, Speed = 1.5f } },
            new ShipsToHire { Data = new ShipData { Name = "Caravel", Cost = 300, Speed = 2.5f } },
        };
    }

    private static TownHubScreen Open(List<ShipsToHire> ships)
    {
        return PortJob.OpenPort(ships, new List<string> { "Tarsis", "Vell", "Oros" });
    }

    private static string Text(PopupButtonObject button)
    {
        return button.GetComponentInChildren<TextMeshProUGUI>().text;
    }

    [Fact]
    public void PickingAShipThenADestinationEmbarks()
    {
        List<ShipsToHire> ships = Ships();
        TownHubScreen hub = Open(ships);

        // Before a ship is chosen, each button shows the ship's name and a separator but no fare.
        Assert.Equal("Cog  |  ", Text(PortJob.Buttons(hub)[0]));
        PortJob.Click(PortJob.Buttons(hub)[0]);
        // After the Cog is picked, the list is rebuilt, and the first button is now the Tarsis
        // destination.
        PortJob.Click(PortJob.Buttons(hub)[0]);

        // Both 380 here and 200 after the Caravel match a starting purse of 500 less the fare of
        // 120 or 300.
        Assert.Equal(380, GuildManager.Instance.Gold);
        Assert.Equal(1.5f, RealmSimManager.Instance.PlayerMovementSpeed);
        // Destinations are looked up in the world map's city nodes under lower-case names.
        Assert.Same(WorldInfo.Instance.WorldMap.CityNodes["tarsis"], RealmSimManager.Instance.PlayerDestination);
        Assert.Equal(1, ships[0].TimesUsed);
        // Unity's overloaded == reports the destroyed hub as null once the party embarks.
        Assert.True(hub == null);
    }

    [Fact]
    public void TavernAndPortShowTheirBackgrounds()
    {
        Sprite tavern = TavernJob.Background(TavernJob.OpenTavern());
        Assert.EndsWith("Default/UI/CityBackgrounds/tavernBg0.png", tavern.texture.name);

        TownHubScreen hub = Open(Ships());
        Sprite port = TavernJob.Background(hub.GetComponentInChildren<PortView>());
        Assert.EndsWith("Default/UI/CityBackgrounds/portBg0.png", port.texture.name);
    }

    [Fact]
    public void ReopeningThePortDoesNotStackASecondList()
    {
        TownHubScreen hub = Open(Ships());
        // Running InitView again on the same city is expected to replace the list, leaving two
        // ship buttons.
        hub.GetComponentInChildren<PortView>().InitView(hub.City);
        Assert.Equal(2, PortJob.Buttons(hub).Length);
    }

    [Fact]
    public void EachDestinationButtonKeepsItsCityAndTheChosenShipsFare()
    {
        List<ShipsToHire> ships = Ships();
        TownHubScreen hub = Open(ships);
        PortJob.Click(PortJob.Buttons(hub)[1]);

        PopupButtonObject[] buttons = PortJob.Buttons(hub);
        // Every destination button carries the chosen Caravel's 300 fare, not the Cog's.
        Assert.Equal(new[] { "Tarsis [Cost : 300c]", "Vell [Cost : 300c]", "Oros [Cost : 300c]" }, System.Array.ConvertAll(buttons, Text));
        PortJob.Click(buttons[1]);

        Assert.Same(WorldInfo.Instance.WorldMap.CityNodes["vell"], RealmSimManager.Instance.PlayerDestination);
        Assert.Equal(200, GuildManager.Instance.Gold);
        // Only the ship actually sailed on counts a use.
        Assert.Equal(new[] { 0, 1 }, new[] { ships[0].TimesUsed, ships[1].TimesUsed });
    }

    [Fact]
    public void ButtonRowsStepDown60From150()
    {
        TownHubScreen hub = Open(Ships());
        // Rows start at -150 and step down by 60: two ships give -150 and -210, and three
        // destinations add -270.
        Assert.Equal(new[] { -150f, -210f }, System.Array.ConvertAll(PortJob.Buttons(hub), b => b.GetComponent<RectTransform>().anchoredPosition.y));

        PortJob.Click(PortJob.Buttons(hub)[0]);
        Assert.Equal(new[] { -150f, -210f, -270f }, System.Array.ConvertAll(PortJob.Buttons(hub), b => b.GetComponent<RectTransform>().anchoredPosition.y));
    }
}
