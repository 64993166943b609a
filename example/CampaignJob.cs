using System;

/// <summary>
/// J2.
/// </summary>
public static class CampaignJob
{
    public static int Run(string[] args)
    {
        throw new NotImplementedException();
    }
}
