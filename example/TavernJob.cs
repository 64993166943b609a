using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// J13: the hub opens the tavern, which shows its background.
/// </summary>
public static class TavernJob
{
    public static int Run(string[] args)
    {
        TavernView view = OpenTavern();
        Texture2D texture = Background(view).texture;
        Console.WriteLine("Tavern of " + view.GetComponentInParent<TownHubScreen>().City.CityNameDisplay);
        Console.WriteLine("Background: " + texture.width + "x" + texture.height + " from " + texture.name.Substring(Application.streamingAssetsPath.Length + 1));
        return 0;
    }

    public static TavernView OpenTavern()
    {
        Host.StartGame();
        TownHubScreen hub = PortJob.NewHub(new CityDetails { UniqueId = "harbour", CityNameDisplay = "Harbour" });
        hub.OnTavernButton();
        EngineLoop.Frame();
        return hub.GetComponentInChildren<TavernView>();
    }

    /// <summary>
    /// The sprite a town view shows in its background image.
    /// </summary>
    public static Sprite Background(TownScreenBase view)
    {
        return view.GetComponentInChildren<Image>().sprite;
    }
}
