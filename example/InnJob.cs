/*
 * Fills an inn-name collection with comma-separated adjectives and nouns, then prints random inn
 * names: five unless a count is given.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// J5: random inn names from the words given.
/// </summary>
public static class InnJob
{
    public static int Run(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: inn <adjective,adjective...> <noun,noun...> [count]");
            return 2;
        }
        InnNamesCollection collection = new InnNamesCollection();
        collection.Adjectives = new List<string>(args[0].Split(','));
        collection.Nouns = new List<string>(args[1].Split(','));
        // A non-numeric count throws from int.Parse; a count of zero or less prints nothing.
        int count = args.Length > 2 ? int.Parse(args[2]) : 5;
        for (int i = 0; i < count; i++)
        {
            Console.WriteLine(collection.GetRandomInnName());
        }
        return 0;
    }
}
