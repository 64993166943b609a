public class CityDetails
{
    public string UniqueId = "";
    public string CityNameDisplay = "";
    public PortCity Port = new PortCity();
}
