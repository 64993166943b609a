using UnityEngine;

/// <summary>
/// The hub of the city the party is in.
/// </summary>
public class TownHubScreen : MonoBehaviour
{
    public CityDetails City;
}
