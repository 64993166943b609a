using System;

/// <summary>
/// J16.
/// </summary>
public static class SaveJob
{
    public static int Save(string[] args)
    {
        throw new NotImplementedException();
    }

    public static int Load(string[] args)
    {
        throw new NotImplementedException();
    }
}
