namespace LORDELIX.DALCLS.Entity
{
    /// <summary>A requisition (dutru) by its number and accounting month.</summary>
    public class DuTru : IEntity
    {
        public bool IsChanged { get { return true; } }
        public string Sohd { get; set; } = "";
        public string Thangkt { get; set; } = "";
        public string Namkt { get; set; } = "";
    }

    /// <summary>A requisition line (dutruct); its rows are written through DuTruAdapter.</summary>
    public class DuTruCT : IEntity
    {
        public bool IsChanged { get { return true; } }
    }
}
