using System;

/// <summary>
/// J7.
/// </summary>
public static class DepthJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
