/// <summary>
/// A Quest with no members of its own, kept as a separate type for bounties.
/// </summary>
public class BountyQuest : Quest
{
}
