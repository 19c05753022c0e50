namespace OTH.Entity.Common
{
    /// <summary>The links for which a hospital may use its own (private) test codes.</summary>
    public enum PrivateCodeKind
    {
        HIS_LIS
    }
}
