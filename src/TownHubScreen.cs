using UnityEngine;

/// <summary>
/// The hub of the city the party is in.
/// </summary>
public class TownHubScreen : MonoBehaviour
{
    public CityDetails City;

    public void OnTavernButton()
    {
        Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/City/TavernView.prefab"), transform);
    }

    public void OnPortButton()
    {
        GameObject view = Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/City/PortView.prefab"), transform);
        view.GetComponent<PortView>().InitView(City);
    }
}
