using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The working data folder and the art and options the whole game shares.
/// </summary>
public class GlobalPrefabs : MonoBehaviour
{
    public static GlobalPrefabs Instance;

    public string WorkingDirectory { get; set; } = "Default";
    public SystemOptions SystemOptions { get; private set; } = new SystemOptions();
    public Dictionary<string, List<DynamicArt>> CompanySigilByFolder { get; private set; } = new Dictionary<string, List<DynamicArt>>();
    public Dictionary<string, List<DynamicArt>> CompanyFlagBGByFolder { get; private set; } = new Dictionary<string, List<DynamicArt>>();

    public string DATA_FOLDER
    {
        get { return Application.streamingAssetsPath + "/" + WorkingDirectory + "/"; }
    }

    private void Awake()
    {
        Instance = this;
    }
}
