/*
 * A town screen that only supplies the tavern background texture path.
 */
using TMPro;
using UnityEngine;

public class TavernView : TownScreenBase
{
    protected override string BgTextureLoc { get { return GlobalPrefabs.Instance.DATA_FOLDER + "UI/CityBackgrounds/tavernBg0"; } }
}
