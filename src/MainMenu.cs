/*
 * The new-campaign button spawns the difficulty screen and links it back here. StartGame then
 * stores that screen's options globally and starts the company with them, so the button must be
 * pressed first or the screen is null.
 */
using UnityEngine;

/// <summary>
/// The main menu scene's object.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public DifficultyOptionsScreen DifficultyOptionsScreen { get; private set; }

    public void OnNewCampaignButton()
    {
        DifficultyOptionsScreen = Instantiate(Loader.Instance.LoadAsset("Prefabs/UI/MainMenu/DifficultyOptionsScreen.prefab")).GetComponent<DifficultyOptionsScreen>();
        DifficultyOptionsScreen.Menu = this;
    }

    public void StartGame()
    {
        DifficultyOptions options = DifficultyOptionsScreen.DifficultyOptions;
        SystemsManager.Instance.DifficultyOptions = options;
        GuildManager.Instance.StartCompany(options);
    }
}
