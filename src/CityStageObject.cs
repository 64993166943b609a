using UnityEngine;

/// <summary>
/// A city's node on the world map.
/// </summary>
public class CityStageObject : MonoBehaviour
{
    public CityDetails City;

    public void TryToFindPathToDestination(bool flag)
    {
        RealmSimManager.Instance.PlayerDestination = this;
    }
}
