using System;

/// <summary>
/// J13.
/// </summary>
public static class TavernJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
