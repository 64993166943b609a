using UnityEngine;

/// <summary>
/// The main menu scene's object.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public void StartGame()
    {
        throw new System.NotImplementedException();
    }
}
