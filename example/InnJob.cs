using System;

/// <summary>
/// J5.
/// </summary>
public static class InnJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
