using System.Collections.Generic;

/// <summary>
/// A city: its name, its port, and the contracts and bounties offered there.
/// </summary>
public class CityDetails
{
    public string UniqueId = "";
    public string CityNameDisplay = "";
    public PortCity Port = new PortCity();
    public List<Quest> Quests = new List<Quest>();
    public List<BountyQuest> Bounties = new List<BountyQuest>();
}
