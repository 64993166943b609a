/// <summary>
/// A contract offered at a quest node.
/// </summary>
public class Quest
{
    public string Name = "";
    public string NodeName = "";
    public string QuestIntro = "";
    public string IntroEvent = "";
    public int LastDateFinished = -1;
    public int GoldReward;
    public int RenownReward;

    public CachedQuest CreateCachedQuest()
    {
        return new CachedQuest(this);
    }
}
