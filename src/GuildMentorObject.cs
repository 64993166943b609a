public class GuildMentorObject //obj for guild mentorship data
{
    /// <summary>
    /// Only the unique IDs are saved. On load both are looked up again in the live character list.
    /// </summary>
    public BaseClass Mentor; //should never be FB, will always be from character list
    public BaseClass Student; //should never be FB, will always be from character list
    public int StartDayOfMentorship;
    public int EndDayOfMentorship = -1;

    /// <summary>
    /// Mentor and Student must be non-null here, because their IDs are dereferenced.
    /// </summary>
    public void SaveData(ES2Writer writer)
    {
        writer.Write(Mentor.UNIQUE_ID.ToString());
        writer.Write(Student.UNIQUE_ID.ToString());
        writer.Write(StartDayOfMentorship);
        writer.Write(EndDayOfMentorship);
    }

    /// <summary>
    /// Characters must already be loaded before this runs, or FindCharacter cannot resolve the IDs.
    /// </summary>
    public void LoadData(ES2Reader reader)
    {
        string id = reader.Read<string>();
        string addID = reader.Read<string>();
        // The IDs were saved as strings and are converted back to ShortGuid for the lookup.
        Mentor = RealmSimManager.Instance.FindCharacter((ShortGuid)id);
        Student = RealmSimManager.Instance.FindCharacter((ShortGuid)addID);
        StartDayOfMentorship = reader.Read<int>();
        EndDayOfMentorship = reader.Read<int>();
    }
}
