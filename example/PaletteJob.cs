using System;

/// <summary>
/// J6.
/// </summary>
public static class PaletteJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
