using UnityEngine;

/// <summary>
/// Temporary party member kept apart from the main character list. It stores its own character
/// instance plus the node it came from.
/// </summary>
public class TempPartyMember //temp party member for use at the World Map Tavern
{//TempPartyMembers previously were just copies of the characters, but since the Custom characters were changed this was the better route
    public BaseClass CharacterClass;
    /// <summary>
    /// An empty string means the guild manager added it, not a quest node.
    /// </summary>
    public string QuestNodeId = ""; //node where added, "" if guild manager added instead
    public string UniqueId = ""; //is used for those that are not basemaps or customs

    /// <summary>
    /// The class name is written first so that LoadData can create the right BaseClass subtype
    /// before reading its data.
    /// </summary>
    public void SaveData(ES2Writer writer)
    {
        writer.Write(CharacterClass.ClassName);
        CharacterClass.SaveData(writer);
        writer.Write(QuestNodeId);
        writer.Write(UniqueId);
    }

    public void LoadData(ES2Reader reader)
    {
        // The stored name must resolve through Type.GetType. If the class is renamed or moved, t
        // is null and CreateInstance throws.
        System.Type t = System.Type.GetType(reader.Read<string>());
        BaseClass bc = (BaseClass)System.Activator.CreateInstance(t);
        // Init runs before LoadData so the instance is set up before the saved state is read into
        // it.
        bc.Init(true, "", "", -1);
        bc.LoadData(reader);
        CharacterClass = bc;
        QuestNodeId = reader.Read<string>();
        UniqueId = reader.Read<string>();
    }
}
