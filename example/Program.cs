/*
 * Runs one job chosen by the first command-line argument and passes it the remaining arguments;
 * the job's return value becomes the exit code. With no arguments, or with an unknown job name, it
 * prints every job's usage line instead.
 */
using System;
using System.Collections.Generic;

public static class Program
{
    /// <summary>
    /// Holds a name, a usage line and an entry point for each job; save and load share one class.
    /// </summary>
    private static readonly List<(string Name, string Usage, Func<string[], int> Run)> Jobs = new List<(string, string, Func<string[], int>)>
    {
        ("salary", "salary <age> <level> <months> [trait...]", SalaryJob.Run),
        ("campaign", "campaign <company> <title> <preset index> [ironman]", CampaignJob.Run),
        ("gear", "gear <item id>...", GearJob.Run),
        ("item", "item <item id> [worn item id] [buy]", ItemJob.Run),
        ("inn", "inn <adjective,adjective...> <noun,noun...> [count]", InnJob.Run),
        ("palette", "palette <base colour...> --alt <colour...> --skin <n>", PaletteJob.Run),
        ("depth", "depth <x,y>...", DepthJob.Run),
        ("town", "town <contract>... [--bounty <name>...] [--finished <name>...]", TownJob.Run),
        ("port", "port <ship name:cost:speed>... --to <city>... [--pick <ship> <destination>]", PortJob.Run),
        ("tavern", "tavern", TavernJob.Run),
        ("combat", "combat <map row>...", CombatJob.Run),
        ("valkyrie", "valkyrie [damage...]", ValkyrieJob.Run),
        ("save", "save <file>", SaveJob.Save),
        ("load", "load <file>", SaveJob.Load),
    };

    public static int Main(string[] args)
    {
        if (args.Length > 0)
        {
            foreach (var job in Jobs)
            {
                // Names must match exactly, case included, and the first match wins.
                if (job.Name == args[0])
                {
                    return job.Run(args[1..]);
                }
            }
            Console.Error.WriteLine("Unknown job: " + args[0]);
        }
        Console.WriteLine("Jobs:");
        foreach (var job in Jobs)
        {
            Console.WriteLine("  " + job.Usage);
        }
        // An unknown job exits with 2, a call with no arguments with 0.
        return args.Length > 0 ? 2 : 0;
    }
}
