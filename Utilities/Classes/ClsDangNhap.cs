using System;
using System.Collections.Generic;

namespace Utilities.Classes
{
    /// <summary>
    /// The signed-in session: who signed in, the working date and month, and the system parameters
    /// read at sign-in (FrmMain2.dangNhap). Every value is "" / false / 0 until set.
    /// </summary>
    public static class ClsDangNhap
    {
        public static string MaBVBH = "";
        public static string MaBVBH_Ekip = "";
        public static string Taikhoan = "";
        public static string Manv = "";
        public static string Hoten = "";
        public static string CCHN = "";
        public static DateTime NgayLV = DateTime.Today;
        public static string ThangLV = "";
        public static string ThangKT = "";
        public static string NamKT = "";

        public static bool QuyenAdmin;
        public static bool QuyenUserInAdminGroup;
        public static bool DuocKham;
        public static bool ThucHien;
        public static bool bMaMay;

        public static string TuDen = "";
        public static string DanThu1LAN = "";
        public static string BHYTThuChenhLech = "";
        public static string BHYTThu1LAN = "";

        public static string xnBacSiXN = "";
        public static string xnFolderImage = "";
        public static string xnHienThiST = "";
        public static string xnNgayGioIn = "";
        public static string xnSoXN14 = "";
        public static string xnSoID = "";
        public static string xnBangKe = "";
        public static string xnHomTruoc = "";
        public static string xnDanhSachChiDinhMau = "";
        public static string xnLayKetQua = "";
        public static string xnKhongTonKho = "";
        public static string xnIP_Port_cobas = "";
        public static string xnFolder_cobas_IN = "";
        public static string xnFolder_cobas_OUT = "";
        public static string xnCobas_Second = "";
        public static string xnHienThiKQ = "";
        public static string xnBHYT_SoXN = "";
        public static string xnInLayMauBHYT = "";
        public static string xnInPhieuXN = "";
        public static string xnInLayMauKhongBHYT = "";
        public static string xnTieuDeTruongKhoaXN = "";
        public static string xnTieuDeBacSiXN = "";
        public static string xnChuKy = "";
        public static string xnTruongKhoa = "";
        public static string xnSuDungMauChuan = "";
        public static string xnKetQuaDVT = "";
        public static string xnKetQuaMau = "";
        public static string xnAnBSChiDinh = "";
        public static string xnPhieuKhac = "";

        /// <summary>Result-sheet layout counts handed to the sheet configuration forms.</summary>
        public static int nSH, nHH, nNT, nCM, nVS, nND;

        /// <summary>
        /// The configuration forms opened with the ribbon minimized, by form name (FrmMain2 adds a
        /// form's name once per new instance; the form removes it when it closes).
        /// </summary>
        public static Dictionary<string, int> RibbonMain = new Dictionary<string, int>();
    }
}
