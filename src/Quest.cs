/// <summary>
/// A contract offered at a quest node.
/// </summary>
public class Quest
{
    public string NodeName = "";
    public string QuestIntro = "";
    public string IntroEvent = "";
    public int LastDateFinished = -1;

    public CachedQuest CreateCachedQuest()
    {
        throw new System.NotImplementedException();
    }
}
