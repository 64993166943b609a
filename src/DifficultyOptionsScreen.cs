/*
 * Runs the new-campaign setup screen. Awake fills every TextSelector with display strings and
 * default indices, and OnChangePreset then overwrites the rate indices to match the chosen preset.
 * Until StartGame, the player's choices exist only as selector indices. StartGame maps each index
 * through a value array that runs parallel to the strings built in Awake, packs the results into a
 * new DifficultyOptions and calls Menu.StartGame. Flag sigil and background sprites are looked up
 * by position in GlobalPrefabs' folder collections, so a colour index only means something
 * together with the current folder index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DifficultyOptionsScreen : InputHandlerBase
{
    /// <summary>
    /// Screen title, set once in Awake to the translated new-campaign text.
    /// </summary>
    [SerializeField] private TextMeshProUGUI Header;

    //difficulty display
    [SerializeField] private TextSelector Presets;

    //difficulty options
    [SerializeField] private TextSelector StartingCoin;
    /// <summary>
    /// Each selector below stores only an index. StartGame turns it back into a number using arrays
    /// that must keep the same length and order as the string lists given in Awake.
    /// </summary>
    [SerializeField] private TextSelector XpGainRate;
    [SerializeField] private TextSelector InjuryRecoverySpeed;
    [SerializeField] private TextSelector SalaryRates;
    [SerializeField] private TextSelector ReputationGainRate;
    [SerializeField] private TextSelector RenownGainRates;
    [SerializeField] private TextSelector EnemyHealth;
    [SerializeField] private TextSelector EnemyAttackPower;
    [SerializeField] private TextSelector EncounterStrength;
    [SerializeField] private TextSelector TimeModFrequency;


    //flag options
    [SerializeField] private TextSelector SigilSelector;
    /// <summary>
    /// Colour variant within the folder picked by SigilSelector. Its list is rebuilt whenever the
    /// sigil folder changes.
    /// </summary>
    [SerializeField] private TextSelector SigilColorSelector;

    [SerializeField] private TextSelector BgSelector;
    /// <summary>
    /// Colour variant within the folder picked by BgSelector, rebuilt whenever the background
    /// folder changes.
    /// </summary>
    [SerializeField] private TextSelector BgColorSelector;
    [SerializeField] private TextSelector SkipPrologueSelector;
    [SerializeField] private TextSelector IronmanSelector;
    /// <summary>
    /// Names the subfolder of the streaming assets path that StartGame writes to DataFolder and
    /// WorkingDirectory.
    /// </summary>
    [SerializeField] private TextSelector FileDirectorySelector;

    /// <summary>
    /// A blank or whitespace-only company name or title blocks OnNext from advancing.
    /// </summary>
    [SerializeField] private TextInput CompanyName;
    [SerializeField] private TextInput Title;
    [SerializeField] private TextMeshProUGUI CompanyNameHeader;
    [SerializeField] private TextMeshProUGUI DifficultyDescription;

    /// <summary>
    /// CompanyListTransform and DifficultyListTransform are the two pages of the screen. Exactly
    /// one of them is active after OnBack or OnNext switches pages.
    /// </summary>
    [SerializeField] private RectTransform CompanyListTransform;
    [SerializeField] private RectTransform DifficultyListTransform;

    [SerializeField] private Image CompanySigil;
    [SerializeField] private Image CompanyFlagBG;

    /// <summary>
    /// Updated by every OnChangePreset call and copied into DifficultyOptions.DifficultyPreset by
    /// StartGame.
    /// </summary>
    private DifficultyPresetEnum Preset = DifficultyPresetEnum.BattleHardened;

    /// <summary>
    /// Replaced with a fresh instance each time StartGame runs.
    /// </summary>
    public DifficultyOptions DifficultyOptions;

    /// <summary>
    /// Must be assigned before StartGame, which calls Menu.StartGame last.
    /// </summary>
    public MainMenu Menu;

    public void Awake()
    {
        Header.SetText(LocalizationManager.GetTranslation("tio_NewCampaign"));

        IronmanSelector.SetLabel(I2.Loc.ScriptLocalization.tio_IronManMode);
        // Index 0 is Off and index 1 is On. StartGame maps these to IronManMode.OFF and
        // IronManMode.ENABLED.
        IronmanSelector.SetTextList(new List<string>() { I2.Loc.ScriptLocalization.tio_Off, I2.Loc.ScriptLocalization.tio_On }, OnChangeIronManMode, OnChangeIronManMode);
        IronmanSelector.SetLabelTooltip(LocalizationManager.GetTranslation("tio_IronManTooltip"));

        Presets.SetLabel(LocalizationManager.GetTranslation("tio_DifficultyPreset"));
        // The demo list leaves out Hard, so Custom sits at index 2 instead of 3. OnChangePreset
        // and OnNext both account for this shift.
        if (Boot.DEMO_MODE)
        {
            Presets.SetTextList(new List<string>() { LocalizationManager.GetTranslation("tio_EasyDifficulty"), LocalizationManager.GetTranslation("tio_NormalDifficulty"), LocalizationManager.GetTranslation("tio_Custom") }, OnChangePreset, OnChangePreset);
        }
        else
        {
            Presets.SetTextList(new List<string>() { LocalizationManager.GetTranslation("tio_EasyDifficulty"), LocalizationManager.GetTranslation("tio_NormalDifficulty"), LocalizationManager.GetTranslation("tio_HardDifficulty"), LocalizationManager.GetTranslation("tio_Custom") }, OnChangePreset, OnChangePreset);
        }

        Presets.SetIndex(1);

        // Ten XP choices. StartGame maps index i to values[i] in {0, 0.25, …, 2.5}, so the default
        // index 4 gives "100%" and a multiplier of 1.
        string[] stringChoices = new string[]
        {
            "0%",
            "25%",
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "175%",
            "200%",
            "250%"
        };

        XpGainRate.SetLabel(I2.Loc.ScriptLocalization.tio_XpRate);
        XpGainRate.SetTextList(stringChoices.ToList());
        XpGainRate.SetIndex(4);

        if (Boot.DEMO_MODE)
        {
            // XP rate stays hidden in the demo, and OnChangePreset keeps it hidden there whatever
            // preset is chosen.
            XpGainRate.gameObject.SetActive(false);
        }

        // Seven coin amounts. StartGame reads index 1 as 500 and index 4 as 1500.
        stringChoices = new string[]
        {
            "300",
            "500",
            "800",
            "1000",
            "1500",
            "2500",
            "5000",
        };

        StartingCoin.SetLabel(LocalizationManager.GetTranslation("tio_StartingCoin"));
        StartingCoin.SetTextList(stringChoices.ToList());
        StartingCoin.SetIndex(1);

        // Nine rate choices with no 0% entry, shared by six selectors. Index 3 is "100%", which
        // StartGame reads as a multiplier of 1.
        stringChoices = new string[]
        {
            "25%",
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "175%",
            "200%",
            "250%"
        };

        InjuryRecoverySpeed.SetLabel(I2.Loc.ScriptLocalization.tio_InjuryRecovery);
        InjuryRecoverySpeed.SetTextList(stringChoices.ToList());
        InjuryRecoverySpeed.SetIndex(3);

        SalaryRates.SetLabel(I2.Loc.ScriptLocalization.tio_ContractCostRate);
        SalaryRates.SetTextList(stringChoices.ToList());
        SalaryRates.SetIndex(3);

        ReputationGainRate.SetLabel(I2.Loc.ScriptLocalization.tio_ReputationRate);
        ReputationGainRate.SetTextList(stringChoices.ToList());
        ReputationGainRate.SetIndex(3);

        RenownGainRates.SetLabel(LocalizationManager.GetTranslation("tio_RenownGainRate"));
        RenownGainRates.SetTextList(stringChoices.ToList());
        RenownGainRates.SetIndex(3);

        EnemyHealth.SetLabel(LocalizationManager.GetTranslation("tio_EnemyHealth"));
        EnemyHealth.SetTextList(stringChoices.ToList());
        EnemyHealth.SetIndex(3);

        EnemyAttackPower.SetLabel(LocalizationManager.GetTranslation("tio_EnemyAttackPower"));
        EnemyAttackPower.SetTextList(stringChoices.ToList());
        EnemyAttackPower.SetIndex(3);

        // Three encounter labels. StartGame casts the index straight to EncounterDifficultyMode,
        // so the order must follow that enum's underlying values 0, 1, 2.
        stringChoices = new string[]
        {
            "Easy",
            "Normal",
            "Hard",
        };

        EncounterStrength.SetLabel(LocalizationManager.GetTranslation("tio_EncounterStrength"));
        EncounterStrength.SetTextList(stringChoices.ToList());
        EncounterStrength.SetIndex(1);

        // Eleven choices built as 10 + 2i, from "10" to "30". StartGame recomputes the same
        // formula from the index, so index 5 shows "20" and yields 20.
        stringChoices = new string[11];
        for (int i = 0; i < stringChoices.Length; i++)
        {
            stringChoices[i] = (10 + i * 2).ToString();
        }

        TimeModFrequency.SetLabel(LocalizationManager.GetTranslation("tio_timeModFrequency"));
        TimeModFrequency.SetTextList(stringChoices.ToList());
        TimeModFrequency.SetIndex(5);

        CompanyName.SetLabel(LocalizationManager.GetTranslation("tio_CompanyName"), LocalizationManager.GetTranslation("tio_EnterCompanyName"), OnNameChange);
        Title.SetLabel(LocalizationManager.GetTranslation("tio_YourTitle"), LocalizationManager.GetTranslation("tio_EnterTitle"), OnTitleChange);
        Title.SetDisplayText("Sir");

        SigilSelector.SetLabel(LocalizationManager.GetTranslation("tio_FlagSigil"));

        List<string> changeWithInts = new List<string>();
        // One sigil option per folder, labelled "n/total". For example, 4 folders give "1/4" to
        // "4/4".
        int sigilCount = GlobalPrefabs.Instance.CompanySigilByFolder.Count;
        for (int i = 0; i < sigilCount; i++)
        {
            changeWithInts.Add((i + 1) + "/" + sigilCount);
        }

        SigilSelector.SetTextList(changeWithInts, UpdateSigil, UpdateSigil);
        // The sigil index has to be set before UpdateSigilColorList runs, because that method
        // reads SigilSelector.GetIndex() to find the folder's colour count.
        SigilSelector.SetIndex(0);
        UpdateSigilColorList();

        BgSelector.SetLabel(LocalizationManager.GetTranslation("tio_FlagBackground"));

        changeWithInts = new List<string>();
        int bgCount = GlobalPrefabs.Instance.CompanyFlagBGByFolder.Count;
        for (int i = 0; i < bgCount; i++)
        {
            changeWithInts.Add((i + 1) + "/" + bgCount);
        }

        BgSelector.SetTextList(changeWithInts, UpdateFlagBG, UpdateFlagBG);
        // Same ordering as for the sigil: the background index is set before the colour list is
        // built from it.
        BgSelector.SetIndex(0);
        UpdateFlagBgColorList();

        SkipPrologueSelector.SetLabel(LocalizationManager.GetTranslation("tio_SkipPrologueMission"));
        // No callbacks are given. StartGame reads index 1 ("yes") as SkipPrologue = true.
        SkipPrologueSelector.SetTextList(new List<string>() { I2.Loc.ScriptLocalization.tio_no, I2.Loc.ScriptLocalization.tio_yes }, null, null);
        SkipPrologueSelector.SetLabelTooltip(LocalizationManager.GetTranslation("tio_SkipPrologueTooltip"));

        // Each immediate subfolder of the streaming assets path becomes one option, shown by its
        // folder name only.
        string[] directories = Directory.GetDirectories(Application.streamingAssetsPath);
        List<string> dirListChangeWithInts = new List<string>();

        foreach (string path in directories)
        {
            dirListChangeWithInts.Add(Path.GetFileName(path));
        }

        if (directories.Length == 1)
        {
            // With a single folder the selector is hidden and never given a list. StartGame still
            // reads its index into the list it rebuilds.
            FileDirectorySelector.gameObject.SetActive(false);
        }
        else
        {
            FileDirectorySelector.SetLabel(LocalizationManager.GetTranslation("tio_DataDirectoryLabel"));
            FileDirectorySelector.SetTextList(dirListChangeWithInts, null, null);
            FileDirectorySelector.SetLabelTooltip(LocalizationManager.GetTranslation("tio_DataDirectoryTooltip"));
        }

        Hints = new List<HintObject>();

        UpdateSigil(0);
        UpdateFlagBG(0);

        // Shows the company page and hides the difficulty page and description. As a side effect
        // it also plays the button click sound during Awake.
        OnBack();
        // Fills the header with the placeholder text, because the name is still empty, and
        // positions the flag beside it.
        OnNameChange();

        Presets.SetIndex(1);
        // Applies the Normal preset values and hides the individual rate selectors, since index 1
        // is never the Custom index.
        OnChangePreset(1);

        // OnChangePreset(1) just showed the description, but the screen opens on the company page,
        // where OnBack keeps it hidden.
        DifficultyDescription.gameObject.SetActive(false);

        // Runs last, so the random flag replaces the folder-0 sprites chosen above.
        RandomFlag();
    }

    public void RandomFlag()
    {
        // Unity's integer Random.Range excludes its upper bound, so each pick is a valid index
        // into the selector's list.
        SigilSelector.SetIndex(UnityEngine.Random.Range(0, SigilSelector.TextList.Count));
        BgSelector.SetIndex(UnityEngine.Random.Range(0, BgSelector.TextList.Count));
        // UpdateSigil and UpdateFlagBG show colour 0 of the new folders and rebuild the colour
        // lists. Colours can only be picked afterwards, because each folder can hold a different
        // number of variants.
        UpdateSigil(SigilSelector.GetIndex());
        UpdateFlagBG(BgSelector.GetIndex());
        UpdateFlagBgColorList();
        UpdateSigilColorList();

        SigilColorSelector.SetIndex(UnityEngine.Random.Range(0, SigilColorSelector.TextList.Count));
        BgColorSelector.SetIndex(UnityEngine.Random.Range(0, BgColorSelector.TextList.Count));
        // Applies the randomly picked colour sprite, replacing the colour-0 sprite set by
        // UpdateSigil and UpdateFlagBG.
        UpdateSigilColor(SigilColorSelector.GetIndex());
        UpdateFlagBGColor(BgColorSelector.GetIndex());
    }

    private void UpdateSigilColorList()
    {
        SigilColorSelector.SetLabel(LocalizationManager.GetTranslation("tio_SigilColor"));

        List<string> changeWithInts = new List<string>();
        // Takes the folder at the current sigil position in the collection's value order.
        // UpdateSigil and StartGame index the same collection in the same enumeration order.
        int arrCount = GlobalPrefabs.Instance.CompanySigilByFolder.Values.ToList()[SigilSelector.GetIndex()].Count;
        for (int i = 0; i < arrCount; i++)
        {
            changeWithInts.Add((i + 1) + "/" + arrCount);
        }

        SigilColorSelector.SetTextList(changeWithInts, UpdateSigilColor, UpdateSigilColor);
        // Resetting to 0 prevents an index left over from a larger folder from pointing past the
        // end of the new list.
        SigilColorSelector.SetIndex(0);
    }

    private void UpdateFlagBgColorList()
    {
        BgColorSelector.SetLabel(LocalizationManager.GetTranslation("tio_BackgroundColor"));

        List<string> changeWithInts = new List<string>();
        // Same lookup as for sigils, using the background folder at BgSelector's current index.
        int arrCount = GlobalPrefabs.Instance.CompanyFlagBGByFolder.Values.ToList()[BgSelector.GetIndex()].Count;
        for (int i = 0; i < arrCount; i++)
        {
            changeWithInts.Add((i + 1) + "/" + arrCount);
        }

        BgColorSelector.SetTextList(changeWithInts, UpdateFlagBGColor, UpdateFlagBGColor);
        // Resets to the first colour, matching the folder-0 sprite that UpdateFlagBG shows.
        BgColorSelector.SetIndex(0);
    }

    private void OnNameChange()
    {
        string displayText = CompanyName.GetDisplayText();
        // Whitespace-only names count as empty and show the translated prompt instead.
        if (displayText.Trim().Length <= 0)
        {
            displayText = LocalizationManager.GetTranslation("tio_EnterCompanyName");
        }
        CompanyNameHeader.SetText(displayText);
        // Moves the flag horizontally according to the header's text width and keeps its y
        // position. For example, a preferred width of 200 gives x = -30 - 100 = -130.
        CompanyFlagBG.rectTransform.anchoredPosition = new Vector2(-30 - CompanyNameHeader.preferredWidth / 2, CompanyFlagBG.rectTransform.anchoredPosition.y);
    }

    private void OnTitleChange()
    {
    }

    /// <summary>
    /// Advances in two steps. The first valid press switches from the company page to the
    /// difficulty page, and a press while the difficulty page is active starts the game. Nothing
    /// happens while the name or title is blank.
    /// </summary>
    public void OnNext()
    {
        if (CompanyName.GetDisplayText().Trim().Length > 0 && Title.GetDisplayText().Trim().Length > 0)
        {
            if (DifficultyListTransform.gameObject.activeInHierarchy)
            {
                StartGame();
                FModSounds.Instance.PlayOneShot(FModEvents.EnterDungeonClick);
            }
            else
            {
                FModSounds.Instance.PlayOneShot(FModEvents.ButtonClick);
                DifficultyListTransform.gameObject.SetActive(true);
                CompanyListTransform.gameObject.SetActive(false);

                // The description is shown for every preset except Custom. Custom is at index 2 in
                // the demo and index 3 otherwise.
                DifficultyDescription.gameObject.SetActive(!(Presets.GetIndex() == (Boot.DEMO_MODE ? 2 : 3)));
            }
        }
    }

    /// <summary>
    /// Returns to the company page and always hides the preset description, whatever preset is
    /// selected.
    /// </summary>
    public void OnBack()
    {
        FModSounds.Instance.PlayOneShot(FModEvents.ButtonClick);
        DifficultyListTransform.gameObject.SetActive(false);
        CompanyListTransform.gameObject.SetActive(true);

        DifficultyDescription.gameObject.SetActive(false);
    }

    public void UpdateSigil(int newIndex)
    {
        // Shows variant 0 of the chosen folder, then rebuilds the colour list so that its count
        // and its reset index both match that folder.
        List<DynamicArt> dynamicArts = GlobalPrefabs.Instance.CompanySigilByFolder.ToList()[newIndex].Value.ToList();
        CompanySigil.overrideSprite = dynamicArts[0].Art;
        UpdateSigilColorList();
    }

    public void UpdateSigilColor(int newIndex)
    {
        // The folder comes from SigilSelector's current index. newIndex is only the colour
        // position within that folder.
        int sigilIndex = SigilSelector.GetIndex();
        List<DynamicArt> dynamicArts = GlobalPrefabs.Instance.CompanySigilByFolder.ToList()[sigilIndex].Value.ToList();
        CompanySigil.overrideSprite = dynamicArts[newIndex].Art;
    }

    public void UpdateFlagBG(int newIndex)
    {
        // Shows variant 0 of the chosen background folder and rebuilds the background colour list
        // to match it.
        List<DynamicArt> dynamicArts = GlobalPrefabs.Instance.CompanyFlagBGByFolder.ToList()[newIndex].Value.ToList();
        CompanyFlagBG.overrideSprite = dynamicArts[0].Art;
        UpdateFlagBgColorList();

    }

    public void UpdateFlagBGColor(int newIndex)
    {
        // The folder comes from BgSelector's current index, and newIndex picks the colour within
        // that folder.
        int flagBgIndex = BgSelector.GetIndex();
        List<DynamicArt> dynamicArts = GlobalPrefabs.Instance.CompanyFlagBGByFolder.ToList()[flagBgIndex].Value.ToList();
        CompanyFlagBG.overrideSprite = dynamicArts[newIndex].Art;
    }

    /// <summary>
    /// UI callback handler for when the value in the Iron Man Mode dropdown is changed
    /// </summary>
    /// <param name="newIndex"></param>
    public void OnChangeIronManMode(int newIndex)
    {

    }

    /// <summary>
    /// UI callback for when the User Changes the DifficultyPreset.
    /// </summary>
    /// <param name="newIndex"></param>
    public void OnChangePreset(int newIndex)
    {
        // Each branch writes a full set of selector indices. For example, index 0 sets coin index
        // 4 (1500), rate indices 5 and 2 (150% and 75%) and time-mod index 5 (20), matching the
        // text shown.
        if (newIndex == 0)
        {
            DifficultyDescription.gameObject.SetActive(true);
            DifficultyDescription.SetText("Difficulty  <sprite name=difficultySkull> <sprite name=difficultySkullEmpty> <sprite name=difficultySkullEmpty>\n\nRecommended for those new to The Iron Oath or Turn Based Tactical RPGs. A good place to start if this is your first Campaign. While still a challenge, there will be more opportunites to recover from a few setbacks.<color=#A49684>\n\n- Start with 1500" + Utility.CoinAbbrev + ".\n\n- Fewer enemies that have less HP than other difficulties.\n\n- In dungeons, new Time Mods every 20" + Utility.TimeCostIcon + ".</color>");

            StartingCoin.SetIndex(4);
            XpGainRate.SetIndex(4);
            InjuryRecoverySpeed.SetIndex(1);
            SalaryRates.SetIndex(2);
            ReputationGainRate.SetIndex(5);
            RenownGainRates.SetIndex(5);
            EnemyHealth.SetIndex(2);
            EnemyAttackPower.SetIndex(2);
            EncounterStrength.SetIndex(0);
            TimeModFrequency.SetIndex(5);

            Preset = DifficultyPresetEnum.Adventurer;
        }
        else if (newIndex == 1)
        {
            DifficultyDescription.gameObject.SetActive(true);
            DifficultyDescription.SetText("Difficulty  <sprite name=difficultySkull> <sprite name=difficultySkull> <sprite name=difficultySkullEmpty>\n\nFor seasoned veterans of Turn Based Tactical RPGs. If you are looking for a challenging gameplay experience then start here. Expect tougher encounters and harsher penalties.<color=#A49684>\n\n- Start with 800" + Utility.CoinAbbrev + ".\n\n- Tougher enemies and more of them.\n\n- Injuries recover at a slightly slower pace.\n\n- In dungeons, new time Mods every 16" + Utility.TimeCostIcon + ".</color>");

            StartingCoin.SetIndex(2);
            XpGainRate.SetIndex(4);
            InjuryRecoverySpeed.SetIndex(3);
            SalaryRates.SetIndex(3);
            ReputationGainRate.SetIndex(3);
            RenownGainRates.SetIndex(3);
            EnemyHealth.SetIndex(3);
            EnemyAttackPower.SetIndex(3);
            EncounterStrength.SetIndex(1);
            TimeModFrequency.SetIndex(3);

            Preset = DifficultyPresetEnum.BattleHardened;
        }
        else if (newIndex == 2 && !Boot.DEMO_MODE)
        {
            DifficultyDescription.gameObject.SetActive(true);
            DifficultyDescription.SetText("Difficulty  <sprite name=difficultySkull> <sprite name=difficultySkull> <sprite name=difficultySkull>\n\nThis mode is for those that have already mastered combat in The Iron Oath. Expect to lose many mercenaries with even the slightest mistake. A significant challenge awaits your company.<color=#A49684>\n\n- Start with 500" + Utility.CoinAbbrev + ".\n\n- Strongest enemy encounters to battle.\n\n- Injuries recover at a significantly slower pace.\n\n- More Elite enemies during higher difficulty missions.\n\n- In dungeons, new time Mods every 14" + Utility.TimeCostIcon + ".</color>");

            StartingCoin.SetIndex(1);
            XpGainRate.SetIndex(4);
            InjuryRecoverySpeed.SetIndex(4);
            SalaryRates.SetIndex(4);
            ReputationGainRate.SetIndex(3);
            RenownGainRates.SetIndex(3);
            EnemyHealth.SetIndex(3);
            EnemyAttackPower.SetIndex(4);
            EncounterStrength.SetIndex(2);
            TimeModFrequency.SetIndex(2);

            Preset = DifficultyPresetEnum.Warlord;
        }
        else
        {
            // Custom resets every selector to the Normal indices and hides the description. The
            // player then adjusts values with the selectors made visible below.
            DifficultyDescription.gameObject.SetActive(false);
            StartingCoin.SetIndex(2);
            XpGainRate.SetIndex(4);
            InjuryRecoverySpeed.SetIndex(3);
            SalaryRates.SetIndex(3);
            ReputationGainRate.SetIndex(3);
            RenownGainRates.SetIndex(3);
            EnemyHealth.SetIndex(3);
            EnemyAttackPower.SetIndex(3);
            EncounterStrength.SetIndex(1);
            TimeModFrequency.SetIndex(3);

            Preset = DifficultyPresetEnum.Custom;
        }

        // The individual rate selectors are shown only for Custom, which means the preset values
        // cannot be changed by hand. The XP rate stays hidden in the demo.
        int customIndex = Boot.DEMO_MODE ? 2 : 3;
        StartingCoin.gameObject.SetActive(newIndex == customIndex);
        EncounterStrength.gameObject.SetActive(newIndex == customIndex);
        XpGainRate.gameObject.SetActive(newIndex == customIndex && !Boot.DEMO_MODE);
        InjuryRecoverySpeed.gameObject.SetActive(newIndex == customIndex);
        SalaryRates.gameObject.SetActive(newIndex == customIndex);
        ReputationGainRate.gameObject.SetActive(newIndex == customIndex);
        RenownGainRates.gameObject.SetActive(newIndex == customIndex);
        EnemyHealth.gameObject.SetActive(newIndex == customIndex);
        EnemyAttackPower.gameObject.SetActive(newIndex == customIndex);
        TimeModFrequency.gameObject.SetActive(newIndex == customIndex);
    }

    public override void OnEnable()
    {
        // Base handling runs first. The screen then takes sole input focus and hides the input
        // reticle while it is open.
        base.OnEnable();
        AddCloseOnCancel();
        HasSoloFocus = true;
        TioInputManager.Instance.SetReticleVisible(false);
    }

    public void StartGame()
    {
        DifficultyOptions = new DifficultyOptions();

        // Any index other than 0 or 1 leaves IronManMode at the default of the new
        // DifficultyOptions.
        if (IronmanSelector.GetIndex() == 0)
        {
            DifficultyOptions.IronManMode = IronManMode.OFF;
        }
        else if (IronmanSelector.GetIndex() == 1)
        {
            DifficultyOptions.IronManMode = IronManMode.ENABLED;
        }

        // Multiple save files are allowed only when ironman is off.
        DifficultyOptions.AllowMultipleSaveFiles = DifficultyOptions.IronManMode == IronManMode.OFF;

        float[] values = new float[] { 0, 0.25f, 0.5f, 0.75f, 1, 1.25f, 1.5f, 1.75f, 2, 2.5f };

        DifficultyOptions.XpMultiplier = values[XpGainRate.GetIndex()];

        // A shared nine-entry table for all the rate selectors, parallel to the "25%"…"250%"
        // strings. Index 1 gives 0.5 and index 4 gives 1.25.
        values = new float[] { 0.25f, 0.5f, 0.75f, 1, 1.25f, 1.5f, 1.75f, 2, 2.5f };

        DifficultyOptions.InjuryRecoverySpeedMultiplier = values[InjuryRecoverySpeed.GetIndex()];
        DifficultyOptions.ContractCostMultiplier = values[SalaryRates.GetIndex()];
        DifficultyOptions.ReputationMultiplier = values[ReputationGainRate.GetIndex()];
        DifficultyOptions.RenownGainRates = values[RenownGainRates.GetIndex()];
        DifficultyOptions.EnemyHealth = values[EnemyHealth.GetIndex()];
        DifficultyOptions.EnemyAttackPower = values[EnemyAttackPower.GetIndex()];
        DifficultyOptions.EncounterDifficulty = (EncounterDifficultyMode)EncounterStrength.GetIndex();
        // Must use the same formula as the labels built in Awake. Index 3 gives 16 and index 2
        // gives 14.
        DifficultyOptions.TimeModFrequency = 10 + TimeModFrequency.GetIndex() * 2;

        values = new float[] { 300, 500, 800, 1000, 1500, 2500, 5000 };
        DifficultyOptions.StartingCoin = values[StartingCoin.GetIndex()];
        DifficultyOptions.CompanyName = CompanyName.GetDisplayText();
        DifficultyOptions.MyTitle = Title.GetDisplayText();

        int sigilIndex = SigilSelector.GetIndex();
        // The stored sigil id is the Name of the chosen colour variant within the chosen folder,
        // not its position.
        List<DynamicArt> dynamicArts = GlobalPrefabs.Instance.CompanySigilByFolder.ToList()[sigilIndex].Value.ToList();
        int colorIndex = SigilColorSelector.GetIndex();
        DifficultyOptions.SigilId = dynamicArts[colorIndex].Name;

        int bgIndex = BgSelector.GetIndex();
        List<DynamicArt> bgArts = GlobalPrefabs.Instance.CompanyFlagBGByFolder.ToList()[bgIndex].Value.ToList();
        int bgColorIndex = BgColorSelector.GetIndex();

        DifficultyOptions.FlagBGId = bgArts[bgColorIndex].Name;

        DifficultyOptions.SkipPrologue = SkipPrologueSelector.GetIndex() == 1;

        DifficultyOptions.DifficultyPreset = Preset;
        // Rebuilds the folder list the same way as Awake and picks the entry at the selector's
        // index.
        string[] directories = Directory.GetDirectories(Application.streamingAssetsPath);
        List<string> dirListChangeWithInts = new List<string>();
        foreach (string path in directories)
        {
            dirListChangeWithInts.Add(Path.GetFileName(path));
        }
        DifficultyOptions.DataFolder = dirListChangeWithInts[FileDirectorySelector.GetIndex()];
        // GlobalPrefabs' working directory is set before Menu.StartGame is called.
        GlobalPrefabs.Instance.WorkingDirectory = DifficultyOptions.DataFolder;

        Menu.StartGame();
    }

    protected override void OnCloseButton()
    {
        base.OnCloseButton();
        // After the base close handling, the whole screen object is destroyed.
        Destroy(gameObject);
    }

    public void OnClose()
    {
        // Public entry point that routes into the protected close handling.
        OnCloseButton();
    }
}
