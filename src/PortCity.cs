/*
 * A port's ships for hire and the cities reachable from it.
 */
using System.Collections.Generic;

public class PortCity
{
    public List<ShipsToHire> CurrentShips = new List<ShipsToHire>();
    public List<CityDetails> Destinations = new List<CityDetails>();
}
