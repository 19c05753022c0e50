namespace LORDELIX.DALCLS.Entity
{
    /// <summary>One row of mauxn: how much of a reagent (mahh) a test (macls) uses on an analyser (mamay).</summary>
    public class MauXN : IEntity
    {
        public bool IsChanged { get { return true; } }
        public string Macls { get; set; } = "";
        public string Mahh { get; set; } = "";
        public decimal Somau { get; set; }
        public string Mamay { get; set; } = "";

        public object[,] SetParameter()
        {
            return new object[,] { { "macls", Macls }, { "mahh", Mahh }, { "somau", Somau }, { "mamay", Mamay } };
        }
    }
}
