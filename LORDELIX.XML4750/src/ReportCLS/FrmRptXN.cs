using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LORDELIX.XML4750.xtraReports.XetNghiem;

namespace LORDELIX.ReportCLS.KetQua.XN
{
    /// <summary>
    /// A lab result sheet window: when it opens it reads the visit's results (the ones the sheet prints), lays them
    /// out on the general result sheet with the patient's heading, and shows it; "In" prints it unless CamIn.
    /// The variants differ in which results they print.
    /// </summary>
    public class FrmRptXN : OTH.XForms.Common.XFrmPdfViewer
    {
        protected readonly string tensyt, tenbv, dienthoai, mabv;
        protected static readonly string[] LoaiPhieuChuan = { "SH", "SH2", "HH", "NT", "CM", "VS1", "ND", "CON" };

        public string Mabn { get; set; }
        public string Makb { get; set; }
        public string Maba { get; set; }
        public bool CamIn { get; set; }
        public DateTime Ngaychidinh { get; set; }
        public string Maloai { get; set; } = "";
        public string NVThucHien { get; set; } = "";
        public string IDCobas { get; set; } = "";
        public string BsChiDinh { get; set; } = "";
        public string Thangkt { get; set; } = "";
        public string Namkt { get; set; } = "";
        public decimal STT { get; set; }
        public DataTable dtCauHinhXN { get; set; }
        public DataTable dtDichVu { get; set; }

        protected FrmRptXN(string tensyt, string tenbv, string dienthoai, string mabv) : base("PHIẾU KẾT QUẢ XÉT NGHIỆM")
        {
            this.tensyt = tensyt;
            this.tenbv = tenbv;
            this.dienthoai = dienthoai;
            this.mabv = mabv;
        }

        protected LORDELIX.BLLCLS.KetQuaBenhNhan KetQuaBN
        {
            get { return new LORDELIX.BLLCLS.KetQuaBenhNhan(mabv); }
        }

        /// <summary>The results this sheet prints (columns tencls, ketqua, trisobt, dvt, tenloai).</summary>
        protected virtual DataTable KetQua()
        {
            if (Maloai != "") return KetQuaBN.GetKetQua(Mabn, Makb, Ngaychidinh, Maloai, Thangkt, Namkt);
            // No type: what is left outside the types that have their own sheets.
            DataTable dt = KetQuaBN.GetKetQuaPhieuChuan(Mabn, Makb, "", Ngaychidinh, "", "", "");
            dt.DefaultView.RowFilter = "maloai NOT IN ('" + string.Join("','", LoaiPhieuChuan) + "')";
            return dt.DefaultView.ToTable();
        }

        /// <summary>The time of the results this sheet prints; none: the visit row's ngayxn.</summary>
        protected virtual DateTime? NgayKetQua
        {
            get { return null; }
        }

        protected virtual string TenPhieu(DataTable ketqua)
        {
            return ketqua.Rows.Count > 0 && ketqua.Columns.Contains("tenloai") ? ketqua.Rows[0]["tenloai"].ToString().ToUpper() : "";
        }

        protected override void OnLoad(EventArgs e)
        {
            btnIn.Visible = !CamIn;
            DataTable ketqua = KetQua().Copy();
            ketqua.TableName = "kqxetnghiem";
            var rpt = new XRptPhieuXNChung_TT32_Design();
            DataRow bn = new LORDELIX.BLLCLS.PsKhamXN(mabv).GetXetNghiem(Mabn, Makb, Ngaychidinh, Thangkt, Namkt, BsChiDinh ?? "");
            Func<string, string> col = c => bn != null && bn.Table.Columns.Contains(c) ? bn[c]?.ToString() ?? "" : "";
            const string ngayGio = "HH 'giờ' mm 'phút, ngày' dd 'tháng' MM 'năm' yyyy";
            DateTime? ngayKetQua = NgayKetQua ?? (col("ngayxn") != "" ? Convert.ToDateTime(bn["ngayxn"]) : (DateTime?)null);
            Set(rpt, "tensyt", tensyt);
            Set(rpt, "tenbv", tenbv);
            Set(rpt, "title", "PHIẾU KẾT QUẢ XÉT NGHIỆM");
            Set(rpt, "tenphieu", TenPhieu(ketqua));
            Set(rpt, "soid", IDCobas != "" ? IDCobas : (string.IsNullOrEmpty(Maba) ? Makb : Maba));
            Set(rpt, "hotenbn", License.LicSupport.bNOTCHECK_LICENSED ? "**PHIÊN BẢN KHÔNG HỖ TRỢ**" : col("hoten"));
            Set(rpt, "tuoi", col("tuoi"));
            Set(rpt, "dvtuoi", col("dvtuoi"));
            Set(rpt, "gioitinh", col("gioitinh"));
            Set(rpt, "ngaysinh", col("sngaysinh"));
            Set(rpt, "mathe", col("sobhyt"));
            Set(rpt, "diachi", col("diachi"));
            Set(rpt, "tenkhoa", col("noigui"));
            Set(rpt, "buong", col("buong"));
            Set(rpt, "giuong", col("giuong"));
            Set(rpt, "chandoan", col("kqcdoan"));
            Set(rpt, "ngaythangcd", Ngaychidinh.ToString(ngayGio));
            Set(rpt, "ngaythangkq", ngayKetQua?.ToString(ngayGio) ?? "");
            Set(rpt, "tenbschidinh", col("tenbschidinh"));
            // The performer's name: the staff member of code NVThucHien, else the visit row's.
            Set(rpt, "tenbsxn", NVThucHien != "" ? new LORDELIX.BLLCLS.NhanVien().GetHoTen(NVThucHien) : col("tenbsxn"));
            Set(rpt, "tieudexn", "NGƯỜI THỰC HIỆN");
            Set(rpt, "ngayin", LibraryApp.ClsOtherMethods.GetDateTimeSystem().ToString("dd/MM/yyyy HH:mm"));
            var data = new DataSet();
            data.Tables.Add(ketqua);
            rpt.DataSource = data;
            using (var ms = new MemoryStream())
            {
                rpt.ExportToPdf(ms);
                SetPdf(ms.ToArray());
            }
            Text = "PHIẾU KẾT QUẢ XÉT NGHIỆM " + TenPhieu(ketqua);
            base.OnLoad(e);
        }

        static void Set(DevExpress.XtraReports.UI.XtraReport rpt, string name, object value)
        {
            var p = rpt.Parameters[name];
            if (p != null) p.Value = value;
        }
    }

    /// <summary>The general sheet of one type; PhieuChuan 1 prints the type's results whose test has no place (cauhinhxn).</summary>
    public class FrmRptPhieuXN : FrmRptXN
    {
        public decimal PhieuChuan { get; set; }

        public FrmRptPhieuXN(string tensyt, string tenbv, string dienthoai, string mabv) : base(tensyt, tenbv, dienthoai, mabv) { }

        protected override DataTable KetQua()
        {
            if (PhieuChuan == 1)
            {
                // The visit's results with no place (what HOSO's second pass read), of this type; their rows of the
                // type's query, which carry the unit and the abnormal mark.
                var khongXep = new HashSet<string>(KetQuaBN.GetKetQuaPhieuChuan(Mabn, Makb, "", Ngaychidinh, "", "", "").AsEnumerable()
                    .Where(r => r["maloai"].ToString() == Maloai).Select(r => r["macls"].ToString()), StringComparer.OrdinalIgnoreCase);
                DataTable ketqua = base.KetQua(), phieu = ketqua.Clone();
                foreach (DataRow r in ketqua.Rows)
                    if (khongXep.Contains(r["macls"].ToString())) phieu.ImportRow(r);
                return phieu;
            }
            return base.KetQua();
        }
    }

    /// <summary>
    /// The standard-form sheet of one type: its places (dtCauHinhXN) in the order of thutu, each with the result of the
    /// test placed there (macls, or macls37 of circular 37), empty when that test has none. A test with no place is
    /// left to the type's general sheet (FrmRptPhieuXN, PhieuChuan 1), so it prints once.
    /// </summary>
    public class FrmRptPhieuXNChuan : FrmRptXN
    {
        protected readonly DateTime ngaythuchien;

        public FrmRptPhieuXNChuan(string tensyt, string tenbv, string dienthoai, string mabv, DateTime ngaythuchien) : base(tensyt, tenbv, dienthoai, mabv)
        {
            this.ngaythuchien = ngaythuchien;
        }

        protected override DateTime? NgayKetQua
        {
            get { return ngaythuchien; }
        }

        protected override DataTable KetQua()
        {
            if (dtCauHinhXN == null) return dtDichVu ?? base.KetQua();
            // The visit's results of the tests placed on this type's sheet.
            DataTable ketqua = KetQuaBN.GetKetQuaPhieuChuan(Mabn, Makb, NVThucHien, Ngaychidinh, "maloai = '" + Maloai.Replace("'", "''") + "'", Thangkt, Namkt);
            DataTable phieu = ketqua.Clone();
            Func<string, DataRow> ketQuaCua = ma => ma == "" ? null
                : ketqua.AsEnumerable().FirstOrDefault(r => string.Equals(r["macls"].ToString(), ma, StringComparison.OrdinalIgnoreCase));
            foreach (DataRow vitri in dtCauHinhXN.Select("", "thutu"))
            {
                string macls = vitri["macls"].ToString(), macls37 = vitri["macls37"].ToString();
                if (macls == "" && macls37 == "") continue;
                DataRow kq = ketQuaCua(macls) ?? ketQuaCua(macls37);
                DataRow dong = phieu.NewRow();
                if (kq != null)
                    dong.ItemArray = kq.ItemArray;
                else
                {
                    dong["macls"] = macls != "" ? macls : macls37;
                    dong["tencls"] = macls != "" ? vitri["tencls"] : vitri["tencls37"];
                    dong["tenloai"] = ketqua.Rows.Count > 0 ? ketqua.Rows[0]["tenloai"] : "";
                }
                phieu.Rows.Add(dong);
            }
            return phieu;
        }
    }

    /// <summary>The standard-form sheet, second layout.</summary>
    public class FrmRptPhieuXNChuanBT : FrmRptPhieuXNChuan
    {
        public FrmRptPhieuXNChuanBT(string tensyt, string tenbv, string dienthoai, string mabv, DateTime ngaythuchien) : base(tensyt, tenbv, dienthoai, mabv, ngaythuchien) { }
    }

    /// <summary>All the visit's results of the day on one sheet.</summary>
    public class FrmRptPhieuXNNgang : FrmRptXN
    {
        public FrmRptPhieuXNNgang(string tensyt, string tenbv, string mabv) : base(tensyt, tenbv, "", mabv) { }

        protected override DataTable KetQua()
        {
            return KetQuaBN.GetKetQuaPhieuChuan(Mabn, Makb, "", Ngaychidinh, "", "", "");
        }
    }

    /// <summary>Blood gas (loai 1) or coagulation (loai 2) results: the rows the caller read (DtKhiMau).</summary>
    public class FrmRptXetNghiemKhiMau : FrmRptXN
    {
        readonly int loai;

        public DataTable DtKhiMau { get; set; }

        public FrmRptXetNghiemKhiMau(string tensyt, string tenbv, string dienthoai, int loai, string mabv) : base(tensyt, tenbv, dienthoai, mabv)
        {
            this.loai = loai;
        }

        protected override DataTable KetQua()
        {
            return DtKhiMau ?? new DataTable();
        }

        protected override string TenPhieu(DataTable ketqua)
        {
            return loai == 1 ? "KHÍ MÁU" : "ĐÔNG MÁU";
        }
    }

    /// <summary>The sheet of hospital 92118 (one type per sheet).</summary>
    public class FrmRptKetXetNghiem_BM01_PhuSanPritaTro : FrmRptXN
    {
        public DateTime Ngayxn { get; set; }

        public FrmRptKetXetNghiem_BM01_PhuSanPritaTro(string tensyt, string tenbv, string dienthoai, string mabv) : base(tensyt, tenbv, dienthoai, mabv) { }
    }

    /// <summary>The sheet of hospital 94058 (one type per sheet).</summary>
    public class FrmRptKetXetNghiem_94058_30_04_LanriZo : FrmRptXN
    {
        public FrmRptKetXetNghiem_94058_30_04_LanriZo(string tensyt, string tenbv, string dienthoai, string mabv) : base(tensyt, tenbv, dienthoai, mabv) { }
    }

    /// <summary>The sheet of hospital 92004 (one type per sheet).</summary>
    public class FrmRptKetXetNghiem_92004_DKTP_PritaTro : FrmRptXN
    {
        public FrmRptKetXetNghiem_92004_DKTP_PritaTro(string tensyt, string tenbv, string dienthoai, string mabv) : base(tensyt, tenbv, dienthoai, mabv) { }
    }
}
