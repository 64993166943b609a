using System;
using System.Collections.Generic;

public static class Program
{
    private static readonly List<(string Name, string Usage, Func<string[], int> Run)> Jobs = new List<(string, string, Func<string[], int>)>
    {
        ("salary", "salary <age> <level> <months> [trait...]", SalaryJob.Run),
    };

    public static int Main(string[] args)
    {
        if (args.Length > 0)
        {
            foreach (var job in Jobs)
            {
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
        return args.Length > 0 ? 2 : 0;
    }
}
