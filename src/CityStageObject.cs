using UnityEngine;

/// <summary>
/// A city's node on the world map.
/// </summary>
public class CityStageObject : MonoBehaviour
{
    public void TryToFindPathToDestination(bool flag)
    {
        throw new System.NotImplementedException();
    }
}
