using System;

namespace LORDELIX.DALCLS.Entity
{
    /// <summary>A workstation's staged image set for one patient's test (hinhanhtemp).</summary>
    public class HinhAnhTemp : IEntity
    {
        public bool IsChanged { get { return true; } }
        public string Mabn { get; set; } = "";
        public string Makb { get; set; } = "";
        public string Macls { get; set; } = "";
        public DateTime Ngaykcb { get; set; }
        public string Madv { get; set; } = "";
        public string Maphong { get; set; } = "";
        public string Tenmay { get; set; } = "";
    }

    /// <summary>A lab result row sent to the insurance portal (kqxetnghiem); read through KqXetNghiemAdapter.</summary>
    public class KqXetNghiem : IEntity
    {
        public bool IsChanged { get { return true; } }
    }
}
