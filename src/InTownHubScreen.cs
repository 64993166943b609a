/// <summary>
/// The in-town hub, with its contract, bounty and turn-in badges.
/// </summary>
public class InTownHubScreen : TownHubScreen
{
    public void UpdateNotifications()
    {
        throw new System.NotImplementedException();
    }

    public void CheckForNextQuestComplete()
    {
        throw new System.NotImplementedException();
    }

    public void OnBountyButtonClicked()
    {
        throw new System.NotImplementedException();
    }
}
