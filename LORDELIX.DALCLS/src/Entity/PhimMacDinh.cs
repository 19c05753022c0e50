namespace LORDELIX.DALCLS.Entity
{
    /// <summary>One row of phimmacdinh: the film (maphim) an imaging test (macls) uses by default.</summary>
    public class PhimMacDinh : IEntity
    {
        public bool IsChanged { get { return true; } }
        public string Macls { get; set; } = "";
        public string Maphim { get; set; } = "";
        public decimal Soluong { get; set; }
        public decimal Lanchup { get; set; }
        public string Loai { get; set; } = "";

        public object[,] SetParameter()
        {
            return new object[,] { { "macls", Macls }, { "maphim", Maphim }, { "soluong", Soluong }, { "lanchup", Lanchup }, { "loai", Loai } };
        }
    }
}
