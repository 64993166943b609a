/*
 * Drives the new-campaign screen through its inputs and page buttons and checks what it writes
 * into the game's singletons. Each test calls Open, which starts a test game and opens a fresh
 * DifficultyOptionsScreen, then reaches widgets by child name through P, typing text with Type and
 * turning selectors with Step. OnNext is called once to leave the company page for the difficulty
 * page and a second time to build the options, after which SystemsManager, GuildManager and
 * FModSounds hold the results.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CampaignTests
{
    /// <summary>
    /// Set by Open; every helper below reads it, so Open must run first in each test.
    /// </summary>
    private DifficultyOptionsScreen mScreen;

    private void Open()
    {
        TestGame.Start();
        mScreen = CampaignJob.OpenNewCampaign();
    }

    private T P<T>(string name)
    {
        return CampaignJob.Part<T>(mScreen, name);
    }

    /// <summary>
    /// Sends the text through the input's value-changed handler; the header and blank-name checks
    /// below depend on that handler running.
    /// </summary>
    private void Type(string input, string text)
    {
        P<TextInput>(input).OnInputValueChanged(text);
    }

    /// <summary>
    /// Presses the right arrow until the selector shows the wanted index, so the index must be one
    /// the selector reaches or the loop never ends; going to a lower index relies on the arrow
    /// wrapping past the last entry.
    /// </summary>
    private void Step(string selector, int index)
    {
        while (P<TextSelector>(selector).GetIndex() != index)
        {
            P<TextSelector>(selector).OnRightArrow();
        }
    }

    /// <summary>
    /// Reads activeSelf, the child's own flag, not whether its parents are active.
    /// </summary>
    private bool Shown(string name)
    {
        return mScreen.transform.Find(name).gameObject.activeSelf;
    }

    [Fact]
    public void NewCampaignStartsTheCompanyWithTheChosenOptions()
    {
        Open();
        Type("CompanyName", "Iron Wolves");
        Type("Title", "Captain");
        // Index 2 of the full preset list is the Warlord preset, whose values are checked below.
        Step("Presets", 2);
        mScreen.OnNext();
        mScreen.OnNext();

        DifficultyOptions options = SystemsManager.Instance.DifficultyOptions;
        // Same checks that the screen hands its own DifficultyOptions object to SystemsManager,
        // not a different one.
        Assert.Same(mScreen.DifficultyOptions, options);
        Assert.Equal(DifficultyPresetEnum.Warlord, options.DifficultyPreset);
        Assert.Equal(1.25f, options.ContractCostMultiplier);
        Assert.Equal(EncounterDifficultyMode.Hard, options.EncounterDifficulty);
        Assert.Equal(14, options.TimeModFrequency);
        Assert.True(options.AllowMultipleSaveFiles);
        Assert.Equal("Default", options.DataFolder);
        GuildManager guild = GuildManager.Instance;
        Assert.Equal(500, guild.Gold);
        Assert.Equal(("Iron Wolves", "Captain"), (guild.CompanyName, guild.Title));
        Assert.Equal((options.SigilId, options.FlagBGId), (guild.SigilId, guild.FlagBGId));
        // Only the most recent sound is compared, so sounds played earlier on the screen do not
        // matter.
        Assert.Equal(FModEvents.EnterDungeonClick, FModSounds.Instance.PlayedEvents.Last());
    }

    [Fact]
    public void BlankNameOrTitleKeepsTheCompanyPage()
    {
        Open();
        // A name of spaces only counts as blank: the header shows the prompt and OnNext stays on
        // the company page.
        Type("CompanyName", "  ");
        Assert.Equal("Enter a company name", P<TextMeshProUGUI>("CompanyNameHeader").text);
        mScreen.OnNext();
        Assert.True(Shown("CompanyListTransform"));

        Type("CompanyName", "Wolves");
        // An empty title alone also blocks the page change, while the header already shows the
        // typed name.
        Type("Title", "");
        Assert.Equal("Wolves", P<TextMeshProUGUI>("CompanyNameHeader").text);
        mScreen.OnNext();
        Assert.True(Shown("CompanyListTransform"));
        Assert.False(Shown("DifficultyListTransform"));

        Type("Title", "Sir");
        mScreen.OnNext();
        Assert.False(Shown("CompanyListTransform"));
        Assert.True(Shown("DifficultyListTransform"));
        // After one OnNext the options object has not been built yet.
        Assert.Null(mScreen.DifficultyOptions);
    }

    /// <summary>
    /// Each row gives a preset index, the indices it sets on the coin, salary and encounter
    /// selectors, and whether it is Custom, which shows the individual selectors and hides the
    /// description.
    /// </summary>
    [Theory]
    [InlineData(0, 4, 2, 0, false)]
    [InlineData(1, 2, 3, 1, false)]
    [InlineData(2, 1, 4, 2, false)]
    [InlineData(3, 2, 3, 1, true)]
    public void PresetsSetTheirSelectors(int preset, int coin, int salary, int encounter, bool custom)
    {
        Open();
        Type("CompanyName", "Wolves");
        // A name is needed to reach the difficulty page, where the presets are checked.
        mScreen.OnNext();
        Step("Presets", preset);
        Assert.Equal(coin, P<TextSelector>("StartingCoin").GetIndex());
        Assert.Equal(salary, P<TextSelector>("SalaryRates").GetIndex());
        Assert.Equal(encounter, P<TextSelector>("EncounterStrength").GetIndex());
        Assert.Equal(custom, Shown("StartingCoin"));
        Assert.Equal(custom, Shown("TimeModFrequency"));
        Assert.Equal(!custom, Shown("DifficultyDescription"));
    }

    [Fact]
    public void DemoHasNoHardPreset()
    {
        // DEMO_MODE is static, so the finally block restores it even when an assertion fails and
        // later tests see the full game.
        Boot.DEMO_MODE = true;
        try
        {
            Open();
            // With three presets in the demo, index 2 is already Custom.
            Assert.Equal(new[] { "Adventurer", "Battle Hardened", "Custom" }, P<TextSelector>("Presets").TextList);
            Assert.False(Shown("XpGainRate"));
            Step("Presets", 2);
            Assert.True(Shown("StartingCoin"));
        }
        finally
        {
            Boot.DEMO_MODE = false;
        }
    }

    [Fact]
    public void IronManForbidsSeveralSaveFiles()
    {
        Open();
        Type("CompanyName", "Wolves");
        // One right arrow moves the ironman selector from its first entry to ENABLED.
        P<TextSelector>("IronmanSelector").OnRightArrow();
        mScreen.OnNext();
        mScreen.OnNext();
        Assert.Equal(IronManMode.ENABLED, mScreen.DifficultyOptions.IronManMode);
        Assert.False(mScreen.DifficultyOptions.AllowMultipleSaveFiles);
    }

    [Fact]
    public void ColourListsFollowTheChosenFolder()
    {
        Open();
        Step("SigilSelector", 2);
        Step("BgSelector", 1);
        // Sigil folder 2 has four colours and background folder 1 has two; the drop to two for
        // sigil folder 1 shows the list is rebuilt on each folder change.
        Assert.Equal(4, P<TextSelector>("SigilColorSelector").TextList.Count);
        Assert.Equal(2, P<TextSelector>("BgColorSelector").TextList.Count);
        Step("SigilSelector", 1);
        Assert.Equal(2, P<TextSelector>("SigilColorSelector").TextList.Count);

        Step("SigilColorSelector", 1);
        Step("BgColorSelector", 1);
        // Sigil index 1 is the Sword folder, and colour index 1 of it is the art shown on the
        // CompanySigil image.
        Assert.Same(GlobalPrefabs.Instance.CompanySigilByFolder["Sword"][1].Art, P<Image>("CompanySigil").overrideSprite);
        Type("CompanyName", "Wolves");
        mScreen.OnNext();
        mScreen.OnNext();
        Assert.Equal(("SwordWhite", "QuarteredWhite"), (GuildManager.Instance.SigilId, GuildManager.Instance.FlagBGId));
    }

    [Fact]
    public void CancelClosesTheScreen()
    {
        Open();
        Assert.False(TioInputManager.Instance.ReticleVisible);
        TioInputManager.Instance.OnCancel();
        // Uses == rather than Assert.Null, which would test only the reference, so the screen
        // type's equality operator decides.
        Assert.True(mScreen == null);
        // Closing also removes every input handler the screen had registered.
        Assert.Empty(TioInputManager.Instance.Handlers);
    }
}
