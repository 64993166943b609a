using System;

/// <summary>
/// J14.
/// </summary>
public static class CombatJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
