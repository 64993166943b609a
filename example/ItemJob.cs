using System;

/// <summary>
/// J4.
/// </summary>
public static class ItemJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
