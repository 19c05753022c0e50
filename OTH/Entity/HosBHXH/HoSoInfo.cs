using OTH.Entity.BADT;
using OTH.Entity.Enum.BHXH;

namespace OTH.Entity.HosBHXH.EGiamDinh
{
    /// <summary>One treatment record: patient, visit, stay and the form being signed.</summary>
    public class HoSoInfo
    {
        public string mabn { get; set; }
        public string makb { get; set; }
        public string maba { get; set; }
        public string mabattconbh2 { get; set; }
        public v_LoaiHoSoKCB LoaiHoSoKCB { get; set; }
        public LoaiPhieuKySoEnum? LoaiPhieu { get; set; }
        public string filename { get; set; }
        public string SigntoryCode { get; set; }
    }
}
