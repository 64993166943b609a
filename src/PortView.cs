/*
 * Runs the port screen in two steps. The first step lists the ships for hire in the city. Choosing
 * a ship replaces that list with the port's destinations and the ship's cost. Choosing a
 * destination sets travel speed, deducts gold, counts the ship's use, starts pathfinding and
 * closes the town screen. ShutdownView is called before each list is built, so buttons from the
 * previous step never stack up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using FFTGame;

public class PortView : TownScreenBase
{
    /// <summary>
    /// This holds the buttons of the current step; ShutdownView destroys them and replaces the
    /// list.
    /// </summary>
    private List<PopupButtonObject> Buttons = new List<PopupButtonObject>();


    protected override string BgTextureLoc { get { return GlobalPrefabs.Instance.DATA_FOLDER + "UI/CityBackgrounds/portBg0"; } }


    public void InitView(CityDetails city)
    {
        ShutdownView();

        for (int i = 0; i < city.Port.CurrentShips.Count; i++)
        {
            // Each button is anchored top-left at x 20 and y -60*i - 150, so the first sits at
            // -150 and the second at -210, 60 apart.
            GameObject buttonGO = Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/Popup/PopupButton.prefab"), Vector3.zero, Quaternion.identity);
            PopupButtonObject button = buttonGO.GetComponent<PopupButtonObject>();
            button.transform.SetParent(transform, false);
            button.SetText(city.Port.CurrentShips[i].Data.Name + "  |  " + city.Port.CurrentShips[i].Data.Description);
            buttonGO.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
            buttonGO.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
            buttonGO.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 30);
            button.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.MidlineLeft;

            buttonGO.GetComponent<RectTransform>().anchoredPosition = new Vector3(20.0f, -60 * i - 150);

            // The iteration's values are copied into locals so that each delegate captures its own
            // ship and port. A lambda capturing the loop variable i would share one variable
            // across all buttons.
            ShipsToHire ship = city.Port.CurrentShips[i];
            PortCity port = city.Port;

            button.SetCallback(delegate { BoatClicked(ship, port); });
            Buttons.Add(button);
        }
    }

    void BoatClicked(ShipsToHire ship, PortCity port)
    {
        // Unity's Destroy is deferred to the end of the frame, so the clicked ship button can
        // safely be torn down while its own callback runs.
        ShutdownView();

        for (int i = 0; i < port.Destinations.Count; i++)
        {

            GameObject buttonGO = Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/Popup/PopupButton.prefab"), Vector3.zero, Quaternion.identity);
            PopupButtonObject button = buttonGO.GetComponent<PopupButtonObject>();
            button.transform.SetParent(transform, false);
            button.SetText(port.Destinations[i].CityNameDisplay + " [Cost : " + ship.Data.Cost + Utility.CoinAbbrev + "]");
            buttonGO.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1);
            buttonGO.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
            buttonGO.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 30);
            button.GetComponentInChildren<TextMeshProUGUI>().alignment = TextAlignmentOptions.MidlineLeft;
            buttonGO.GetComponent<RectTransform>().anchoredPosition = new Vector3(20.0f, -60 * i - 150);

            // Per-iteration copies again give each destination button its own city and ship in its
            // closure.
            CityDetails destination = port.Destinations[i];
            ShipsToHire shipToUse = ship;

            button.SetCallback(delegate
            {
                EmbarkOnBoat(shipToUse, destination);
            });
            Buttons.Add(button);
        }
    }

    void EmbarkOnBoat(ShipsToHire ship, CityDetails cityDetails)
    {
        // The city node is looked up by UniqueId and must be a CityStageObject, because the as
        // cast gives null for any other type.
        var destPos = WorldInfo.Instance.WorldMap.CityNodes[cityDetails.UniqueId] as CityStageObject;

        RealmSimManager.Instance.SetPlayerMovementSpeed(ship.Data.Speed);
        // The cost is negated so that ModifyGold subtracts it, and it is tagged as a travel
        // expense.
        GuildManager.Instance.ModifyGold((int)-ship.Data.Cost, GuildManager.GoldOriginType.TravelCosts);
        ship.TimesUsed++;
        destPos.TryToFindPathToDestination(false);
        // Destroying the enclosing TownHubScreen closes the whole town interface, including this
        // view.
        Destroy(GetComponentInParent<TownHubScreen>().gameObject);
    }

    public void ShutdownView()
    {
        for (int i = 0; i < Buttons.Count; i++)
        {
            // Shutdown is called on each button before its GameObject is destroyed.
            Buttons[i].Shutdown();
            Destroy(Buttons[i].gameObject);
        }

        Buttons = new List<PopupButtonObject>();
    }
}
