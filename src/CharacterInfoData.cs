/// <summary>
/// A character's first name, last name and age; the full name joins the two names with one space,
/// so two empty names give a single space.
/// </summary>
public class CharacterInfoData
{
    public string FirstName = "";
    public string LastName = "";
    public int Age;

    public string FirstLastName
    {
        get { return FirstName + " " + LastName; }
    }

    public int GetAge()
    {
        return Age;
    }
}
