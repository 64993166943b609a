using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The realm simulation: every character in the world and the party's travel on the world map.
/// </summary>
public class RealmSimManager : MonoBehaviour
{
    public static RealmSimManager Instance;

    public List<BaseClass> Characters = new List<BaseClass>();
    public float PlayerMovementSpeed { get; private set; } = 1f;
    public CityStageObject PlayerDestination { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    public BaseClass FindCharacter(ShortGuid id)
    {
        return Characters.Find(c => c.UNIQUE_ID == id);
    }

    public void SetPlayerMovementSpeed(float speed)
    {
        PlayerMovementSpeed = speed;
    }
}
