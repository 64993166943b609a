using System;

/// <summary>
/// J15.
/// </summary>
public static class ValkyrieJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
