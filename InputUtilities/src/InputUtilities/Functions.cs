namespace InputUtilities
{
    /// <summary>Base of InputUtilities' query classes (EMR.Classes.Adapters, Adapter130): the maker's LORDELIX.Functions.</summary>
    public class Functions : LORDELIX.Functions
    {
    }
}
