/// <summary>
/// Holds one guild history entry, with its description, date and renown change, and writes and
/// reads those three fields in the same order.
/// </summary>
public class GuildHistoryNote //obj for data on guild history
{
    public string Description;
    public int Date;
    public int RenownChange;

    public void SaveData(ES2Writer writer)
    {
        writer.Write(Description);
        writer.Write(Date);
        writer.Write(RenownChange);
    }

    public void LoadData(ES2Reader reader)
    {
        Description = reader.Read<string>();
        Date = reader.Read<int>();
        RenownChange = reader.Read<int>();
    }
}
