using System;

/// <summary>
/// J12.
/// </summary>
public static class PortJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
