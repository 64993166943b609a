using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        CompanySigilByFolder = LoadArtByFolder(DATA_FOLDER + "UI/Flags/Sigils");
        CompanyFlagBGByFolder = LoadArtByFolder(DATA_FOLDER + "UI/Flags/Backgrounds");
    }

    /// <summary>
    /// One list of art per subfolder, folders and files in name order.
    /// </summary>
    private static Dictionary<string, List<DynamicArt>> LoadArtByFolder(string path)
    {
        Dictionary<string, List<DynamicArt>> artByFolder = new Dictionary<string, List<DynamicArt>>();
        foreach (string folder in Directory.GetDirectories(path).OrderBy(f => f, StringComparer.Ordinal))
        {
            List<DynamicArt> arts = new List<DynamicArt>();
            foreach (string file in Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal))
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(File.ReadAllBytes(file));
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                arts.Add(new DynamicArt(Path.GetFileNameWithoutExtension(file), sprite));
            }
            artByFolder.Add(Path.GetFileName(folder), arts);
        }
        return artByFolder;
    }
}
