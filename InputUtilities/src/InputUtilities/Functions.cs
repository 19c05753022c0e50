namespace InputUtilities
{
    /// <summary>Base of 004's query classes (EMR.Classes.Adapters, Adapter130): the maker's LORDELIX.Functions.</summary>
    public class Functions : LORDELIX.Functions
    {
    }
}
