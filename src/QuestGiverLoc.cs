/// <summary>
/// Where a quest is offered: tavern, notice board or guild.
/// </summary>
public enum QuestGiverLoc
{
    Tavern,
    NoticeBoard,
    Guild
}
