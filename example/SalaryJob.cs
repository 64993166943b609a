/*
 * Creates a Valkyrie of a given age, sets her level and adds the traits named in the arguments. It
 * then hires her for a number of months and prints the contract's base salary, salary after perks
 * and remaining time.
 */
using System;

/// <summary>
/// J1: a new Valkyrie of the given age, level and traits is hired for some months.
/// </summary>
public static class SalaryJob
{
    public static int Run(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: salary <age> <level> <months> [trait...]");
            return 2;
        }
        Host.StartGame();
        Valkyrie valkyrie = new Valkyrie();
        // Age goes into Init, while the level is set only after Init.
        valkyrie.Init(true, "", "", int.Parse(args[0]));
        valkyrie.CurrentCharacterLevel = int.Parse(args[1]);
        for (int i = 3; i < args.Length; i++)
        {
            CharacterTrait trait;
            // Traits come from the fourth argument on; an unknown name stops the job with exit
            // code 1.
            if (!Enum.TryParse(args[i], out trait))
            {
                Console.Error.WriteLine("Unknown trait: " + args[i]);
                return 1;
            }
            valkyrie.AddTrait(trait);
        }
        CharacterContract contract = GuildManager.Instance.HireCharacter(valkyrie, int.Parse(args[2]));
        Console.WriteLine("Hired " + valkyrie.CharacterInfo.FirstLastName + ", " + valkyrie.ClassName + ", age " + valkyrie.CharacterInfo.GetAge() + ", level " + valkyrie.CurrentCharacterLevel);
        Console.WriteLine("Base salary: " + contract.YearlySalaryBase);
        Console.WriteLine("Salary after perks: " + contract.YearlySalaryDisplay);
        Console.WriteLine("Contract: " + contract.ContractMonthsRemainingDisplay + " left");
        return 0;
    }
}
