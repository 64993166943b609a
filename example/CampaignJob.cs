/*
 * Drives the new-campaign screen the way a player would. It boots a game, presses the main menu's
 * new-campaign button, fills the company name and title widgets, steps the preset selector to the
 * wanted index, optionally flips the ironman selector and presses Next twice. It then prints every
 * public property of the difficulty options, followed by the guild's name, title and gold. Widgets
 * are found by their child name through Part.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// J2: a new campaign from the main menu's new-campaign button to the started company.
/// </summary>
public static class CampaignJob
{
    public static int Run(string[] args)
    {
        // Needs a company, a title and a numeric preset. Exit code 2 marks bad arguments, 1 a run
        // that did not go through, and 0 success.
        if (args.Length < 3 || !int.TryParse(args[2], out int preset))
        {
            Console.Error.WriteLine("Usage: campaign <company> <title> <preset index> [ironman]");
            return 2;
        }
        Host.StartGame();
        DifficultyOptionsScreen screen = OpenNewCampaign();
        TextSelector presets = Part<TextSelector>(screen, "Presets");
        // The preset index is checked against the selector's own list, so the stepping loop below
        // has a valid index to reach.
        if (preset < 0 || preset >= presets.TextList.Count)
        {
            Console.Error.WriteLine("Preset index must be 0 to " + (presets.TextList.Count - 1) + ".");
            return 2;
        }

        Part<TextInput>(screen, "CompanyName").OnInputValueChanged(args[0]);
        Part<TextInput>(screen, "Title").OnInputValueChanged(args[1]);
        // Steps right one entry at a time until the selector reports the wanted preset.
        while (presets.GetIndex() != preset)
        {
            presets.OnRightArrow();
        }
        if (args.Length > 3 && args[3] == "ironman")
        {
            // A single right step is what switches ironman on here, and the argument must be
            // exactly "ironman".
            Part<TextSelector>(screen, "IronmanSelector").OnRightArrow();
        }
        screen.OnNext();
        screen.OnNext();

        // If the options are still null after both Next presses, the code takes it that Next
        // refused the form.
        if (screen.DifficultyOptions == null)
        {
            Console.WriteLine("Next did nothing: the company name and the title must not be blank.");
            return 1;
        }
        foreach (PropertyInfo property in typeof(DifficultyOptions).GetProperties())
        {
            Console.WriteLine(property.Name + ": " + property.GetValue(SystemsManager.Instance.DifficultyOptions));
        }
        Console.WriteLine("Guild: " + GuildManager.Instance.CompanyName + ", led by " + GuildManager.Instance.Title + ", gold " + GuildManager.Instance.Gold);
        return 0;
    }

    /// <summary>
    /// The main menu scene object with its new-campaign button pressed.
    /// </summary>
    public static DifficultyOptionsScreen OpenNewCampaign()
    {
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.OnNewCampaignButton();
        return menu.DifficultyOptionsScreen;
    }

    /// <summary>
    /// A screen's widget, found by the name its prefab gives it.
    /// </summary>
    public static T Part<T>(Component screen, string name)
    {
        return screen.transform.Find(name).GetComponent<T>();
    }
}
