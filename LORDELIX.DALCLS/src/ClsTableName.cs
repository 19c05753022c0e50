/*
 * Holds the database table names used by this data layer as public static strings. Each one is
 * built by putting the schema prefix in Current in front of a table name, so DmBenhLy becomes
 * "current.dmbenhly". Current2 holds the bare schema name without the dot and is not used to build
 * any of the names.
 */
namespace LORDELIX.DALCLS
{
    /// <summary>
    /// C# runs static field initializers in the order they appear, so Current must stay above every
    /// field that reads it. If it were moved below them, those fields would be built while Current
    /// is still null, and concatenation treats null as an empty string, giving bare names such as
    /// "dmbenhly".
    /// </summary>
    public static class ClsTableName
    {
        /// <summary>
        /// Bare schema name for places that need it without the trailing dot. It is a separate
        /// literal, so changing Current does not change it, and the two have to be kept in step by
        /// hand.
        /// </summary>
        public static string Current2 = "current";
        /// <summary>
        /// Every name below is computed once, when the class is first initialized. The fields are
        /// writable, but assigning a new value to Current later leaves the names already built
        /// pointing at the old schema.
        /// </summary>
        public static string Current = "current.";
        public static string DmBenhLy = Current + "dmbenhly";
        public static string DmBenhNhan = Current + "dmbenhnhan";
        public static string BnNoiTru = Current + "bnnoitru";
        public static string TTCon = Current + "ttcon";
        public static string CauHinhLoaiXN = Current + "cauhinhloaixn";
        public static string DmICD = Current + "dmicd";
        public static string DmNhomICD = Current + "dmnhomicd";
        public static string DmPhanICD = Current + "dmphanicd";
        public static string DmCLS = Current + "dmcls";
        public static string DuTru = Current + "dutru";
        public static string DuTruCT = Current + "dutruct";
        public static string DmDanhGia = Current + "dmdanhgia";
        public static string DmDoiTuong = Current + "dmdoituong";
        public static string DmDonVi = Current + "dmdonvi";
        public static string DmKhoCLS = Current + "dmkhocls";
        public static string DmKhoCP = Current + "dmkhocp";
        public static string DmLoaiCLS = Current + "dmloaicls";
        public static string DmLoaiPT = Current + "dmloaipt";
        public static string DmSinhThiet = Current + "dmsinhthiet";
        public static string DmTGTV = Current + "dmtgtv";
        public static string DmPPVC = Current + "dmppvc";
        public static string DmTaiBien = Current + "dmtaibien";
        public static string DmLoaiXN = Current + "dmloaixn";
        public static string DmMoTaBenhLy = Current + "dmmotabenhly";
        public static string DmNhanVien = Current + "dmnhanvien";
        public static string DmPhim = Current + "dmphim";
        public static string DmMayTinh = Current + "dmmaytinh";
        public static string DmPhong = Current + "dmphong";
        /// <summary>
        /// The field name and the table string differ here: DmSoYTe holds "current.dmsoyt", so
        /// search by the string when tracing a table back to its field.
        /// </summary>
        public static string DmSoYTe = Current + "dmsoyt";
        public static string DmTheBHYT = Current + "dmthebhyt";
        public static string DmChuCai = Current + "dmchucai";
        public static string DmThuoc = Current + "dmthuoc";
        public static string DmCongViecPhauThuat = Current + "dmcongviecphauthuat";
        public static string DmLoaiKhoQL = Current + "dmloaikhoql";
        public static string ChiDinhCLS = Current + "chidinhcls";
        public static string KhamBenh = Current + "khambenh";
        public static string MauXN = Current + "mauxn";
        public static string PsHinhAnh = Current + "pshinhanh";
        public static string PsKhamHA = Current + "pskhamha";
        public static string PsKhamXN = Current + "pskhamxn";
        public static string PsMauXN = Current + "psmauxn";
        public static string PsMoTaBenhLy = Current + "psmotabenhly";
        public static string PsMoTaXN = Current + "psmotaxn";
        public static string PsSttCLS = Current + "pssttcls";
        public static string PsSinhThiet = Current + "pssinhthiet";
        public static string PsTeBaoTuCung = Current + "pstebaotucung";
        public static string PsDOM = Current + "psdom";
        public static string PsDangKy = Current + "psdangky";
        public static string PhauThuat = Current + "phauthuat";
        /// <summary>
        /// A static member named System hides the System namespace inside this class, so any code
        /// added here that needs that namespace must write global::System.
        /// </summary>
        public static string System = Current + "system";
        public static string QuiDoiMau = Current + "quidoimau";
        public static string PhimMacDinh = Current + "phimmacdinh";
        public static string PsHDXN = Current + "pshdxn";
        public static string ChungTu = Current + "chungtu";
        public static string DmKho = Current + "dmkho";
        public static string DmDVT = Current + "dmdvt";
        public static string LichTruc_Diagnose = Current + "lichtruc_diagnose";
        public static string LichTruc_Laboratory = Current + "lichtruc_laboratory";
        public static string PsTonKhoXN = Current + "pstonkhoxn";
        public static string PsTonKho = Current + "pstonkho";
        public static string CauHinhCLS = Current + "cauhinhcls";
        public static string CauHinhMay = Current + "cauhinhmay";
        public static string CauHinhXN = Current + "cauhinhxn";
        public static string CauHinhViSinh = Current + "cauhinhvisinh";
        public static string PsViSinh = Current + "psvisinh";
        public static string HinhAnhTemp = Current + "hinhanhtemp";
        public static string KqXetNghiem = Current + "kqxetnghiem";
        public static string NgayLV = Current + "ngaylv";
        public static string DmKhoQL = Current + "dmkhoql";
        public static string PsTonKhoXQ = Current + "pstonkhoxq";
        public static string PsHDXNCLS = Current + "pshdxncls";
        public static string DmChiTietMotaBenhly = Current + "dmchitietmotabenhly";
        public static string ThangKT = Current + "thangkt";
        public static string NhatKy = Current + "nhatky";
        public static string CongNo = Current + "congno";
        public static string DmBatThuong = Current + "dmbatthuong";
        /// <summary>
        /// A table string may contain underscores that the field name lacks, as here and in the
        /// next field.
        /// </summary>
        public static string DmNhomThucHienHA = Current + "dmnhomthuchien_ha";
        public static string CauHinhNhomThucHienHA = Current + "cauhinhnhomthuchien_ha";
        public static string PsSangLoc = Current + "pssangloc";
        public static string DmDonViHD = Current + "dmdonvihd";
        public static string CauHinhSA = Current + "cauhinhsa";
        public static string CauHinhSATim = Current + "cauhinhsatim";
        public static string BiRads = Current + "birads";
        public static string VietTat = Current + "viettat";
        public static string KetLuan = Current + "ketluan";
        public static string ICDBacSi = Current + "icdbacsi";
        public static string ChucNang = Current + "chucnang";
        public static string DmChanDoanGiaiPhau = Current + "dmchandoangiaiphau";
        public static string PsCoBas = Current + "pscobas";
        public static string SoCobas = Current + "socobas";
        public static string GoiBenh = Current + "goibenh";
        /// <summary>
        /// Any new table name follows the same pattern and must be declared after Current, for the
        /// ordering reason given on the class.
        /// </summary>
        public static string EkipPT = Current + "ekippt";
    }
}
