/*
 * Shared game-wide state: the working data folder under the streaming assets path, the system
 * options, and two art catalogues read on wake. Each catalogue maps a subfolder name under the
 * sigil or flag-background folder to its PNG sprites. The art is read from whatever
 * WorkingDirectory holds when Awake runs. DynamicDataManager reads DATA_FOLDER through Instance in
 * its own Awake, so this component must wake first.
 */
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
        // Ends in a slash so callers can append relative paths directly; "Default" gives the
        // streaming assets path followed by /Default/.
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
        // Ordinal sorting gives the same order on every machine and culture.
        // Directory.GetDirectories throws if the path does not exist.
        foreach (string folder in Directory.GetDirectories(path).OrderBy(f => f, StringComparer.Ordinal))
        {
            List<DynamicArt> arts = new List<DynamicArt>();
            foreach (string file in Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal))
            {
                arts.Add(new DynamicArt(Path.GetFileNameWithoutExtension(file), Utility.LoadSprite(file)));
            }
            // Keyed by the bare folder name; a folder with no PNGs still gets an empty list.
            artByFolder.Add(Path.GetFileName(folder), arts);
        }
        return artByFolder;
    }
}
