/// <summary>
/// A quest taken up from its node.
/// </summary>
public class CachedQuest
{
    public Quest Quest { get; private set; }

    public CachedQuest(Quest quest)
    {
        Quest = quest;
    }
}
