/*
 * Starts the game, puts a new Valkyrie on a one-cell map and starts combat, then prints her class
 * data, skills, resistances and desired positions. Next it prints the texts placed over her stage
 * object and her shield and HP. Each command-line argument is then dealt to her as damage in turn,
 * and the shield takes it before HP does.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// J15: a new Valkyrie, her class data and skills, then Vismyr's Protection at the start of an
/// encounter.
/// </summary>
public static class ValkyrieJob
{
    public static int Run(string[] args)
    {
        Host.StartGame();
        Valkyrie valkyrie = StartEncounter();
        Console.WriteLine("Class: " + valkyrie.ClassName + " (" + valkyrie.CharacterInfo.FirstLastName + ", age " + valkyrie.CharacterInfo.GetAge() + ")");
        Console.WriteLine("Colour: " + valkyrie.ClassTextColor);
        Console.WriteLine("Description: " + valkyrie.ClassDescription);
        Console.WriteLine(valkyrie.PassiveDescription);
        Console.WriteLine("Skills:");
        foreach (BaseSkill skill in valkyrie.Skills)
        {
            Console.WriteLine("  " + (skill.Learned ? "[learned] " : "          ") + skill.Name + " (" + skill.IdName + ")");
        }
        List<ResistType> resists = new List<ResistType>();
        // ResistType.NONE is skipped, and each other type is kept only if her class or her gear
        // resists it.
        foreach (ResistType resist in Enum.GetValues<ResistType>())
        {
            if (resist != ResistType.NONE && valkyrie.IsResistant(resist))
            {
                resists.Add(resist);
            }
        }
        Console.WriteLine("Resistances: " + (resists.Count == 0 ? "none" : string.Join(", ", resists)));
        List<string> positions = valkyrie.DesiredCombatPositions.ConvertAll(p => p.Col + " " + p.Row);
        Console.WriteLine("Desired positions: " + string.Join(", ", positions));
        Console.WriteLine("Combat encounter started.");
        foreach (TMPro.TextMeshProUGUI text in valkyrie.StageObject.GetComponentsInChildren<TMPro.TextMeshProUGUI>())
        {
            Console.WriteLine("Over " + valkyrie.StageObject.name + ": " + text.text);
        }
        Console.WriteLine("Shield: " + ShieldText(valkyrie) + ", HP " + HP(valkyrie));
        // Each argument is parsed as a float amount of damage, and a non-number makes float.Parse
        // throw. With a 30-point shield and 100 HP, for example, 50 damage empties the shield,
        // removes it and leaves 80 HP.
        foreach (string arg in args)
        {
            valkyrie.TakeDamage(float.Parse(arg));
            Console.WriteLine("Takes " + arg + " damage: shield " + ShieldText(valkyrie) + ", HP " + HP(valkyrie));
        }
        return 0;
    }

    /// <summary>
    /// A one-cell map with a new Valkyrie of the party on it; the encounter starts on it.
    /// </summary>
    public static Valkyrie StartEncounter()
    {
        List<CharacterStageObject> units;
        // StartCombat is given the grid and units that BuildMap produced, and the first unit's
        // class is returned as the Valkyrie.
        CellGrid grid = CombatJob.BuildMap(new[] { "V." }, out units);
        CombatEngineTIO.Instance.StartCombat(grid, units);
        return (Valkyrie)units[0].CharacterClass;
    }

    private static string ShieldText(BaseClass character)
    {
        // Finds the first overshield buff. Once TakeDamage has removed an emptied shield, this
        // returns "none".
        BuffOvershield shield = (BuffOvershield)character.Buffs.Find(b => b is BuffOvershield);
        return shield == null ? "none" : shield.ShieldAmount + " for " + shield.RoundsLeft + " rounds";
    }

    private static float HP(BaseClass character)
    {
        // Reads HP's BaseValue, which is the value that TakeDamage lowers.
        return character.GetSubStat(CharacterEnums.CharacterSubStats.HP).BaseValue;
    }
}
