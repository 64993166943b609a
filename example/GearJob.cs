using System;

/// <summary>
/// J3.
/// </summary>
public static class GearJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
