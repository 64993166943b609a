using System;

/// <summary>
/// J8-J11.
/// </summary>
public static class TownJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
