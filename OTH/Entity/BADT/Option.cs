namespace OTH.Entity.BADT
{
    /// <summary>The electronic medical record (BADT) options: the EMR server of the DHS group.</summary>
    public class Option
    {
        public OptionDHS DHS { get; set; } = new OptionDHS();
    }

    public class OptionDHS
    {
        public OptionPgExpress pg_express { get; set; } = new OptionPgExpress();
    }

    /// <summary>
    /// The EMR server and its account, and for each kind of signed form (a LoaiPhieuKySoEnum member, property of
    /// the same name) the server's document-type code; an empty code means that form is not signed.
    /// </summary>
    public class OptionPgExpress
    {
        public string EMR_URL { get; set; } = "";
        public string EMR_USERNAME { get; set; } = "";
        public string EMR_PASSWORD { get; set; } = "";

        public string SoDieuTriTong { get; set; } = "";
        public string GiayChuyenTuyen { get; set; } = "";
        public string PhieuKetQuaXetNghiem { get; set; } = "";
        public string ToaThuoc { get; set; } = "";
        public string GiayXacNhanDieuTri { get; set; } = "";
        public string TomTatBenhAn { get; set; } = "";
    }

    /// <summary>The kinds of form signed on the EMR server.</summary>
    public enum LoaiPhieuKySoEnum
    {
        SoDieuTriTong,
        GiayChuyenTuyen,
        PhieuKetQuaXetNghiem,
        ToaThuoc,
        GiayXacNhanDieuTri,
        TomTatBenhAn
    }
}
