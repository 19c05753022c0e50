/*
 * Jobs that open or drive LORDELIX.XML4750 features against the shared connection: the address
 * catalogue and its picker, the XML 130 export queue through HOSO, signing a transfer letter or a
 * treatment-sheet entry on the EMR server, lab, biopsy and cytology prints, several inpatient
 * prints, and a room queue. BenhNhan reads a patient's display fields from current.dmbenhnhan, and
 * XetNghiem wraps them with the ordered test, so the print jobs fill their forms from the same
 * row. Command-line dates go through When, which accepts three fixed formats.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using LORDELIX.XML4750;
using LORDELIX.XML4750.FORMS;
using OTH.Entity.BADT;
using OTH.Entity.Enum.BHXH;
using OTH.Entity.HosLabor;

namespace LORDELIX.Example
{
    static partial class Program
    {
        static DateTime When(string s)
        {
            // Tries yyyy-MM-ddTHH:mm:ss, then yyyy-MM-ddTHH:mm, then yyyy-MM-dd, with the
            // invariant culture. A date-only value gives midnight, and any other shape throws
            // FormatException.
            return DateTime.ParseExact(s, new[] { "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        /// <summary>The patient's names and address as a module's screen holds them.</summary>
        static DataRow BenhNhan(string mabn)
        {
            // gioitinh 1 becomes Nam, and every other value, null included, becomes Nữ. tuoi is
            // whole years from age(ngaysinh), or 0 when ngaysinh is null because COALESCE replaces
            // the null year. In PostgreSQL, || gives null when holot or ten is null.
            DataTable dt = LibraryApp.NpgsqlHelper.ExecuteDataTable(LibraryApp.ClsConnection.conn, CommandType.Text,
                "SELECT holot || ' ' || ten AS hoten, CASE WHEN gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh, ngaysinh, diachi,"
                + " COALESCE(date_part('year', age(ngaysinh)), 0)::int AS tuoi FROM current.dmbenhnhan WHERE mabn = @mabn",
                new Npgsql.NpgsqlParameter("mabn", mabn));
            // A missing patient ends the job with ArgumentException instead of filling a blank
            // form.
            if (dt.Rows.Count == 0) throw new ArgumentException("no patient " + mabn);
            return dt.Rows[0];
        }

        [Job("dmdiaphuong4750", "[2cap]: 011 address catalogue (4750, or the 2-level one): abbreviations, Excel import")]
        static void DmDiaPhuong4750(string[] a)
        {
            // Only the exact argument 2cap picks the 2-level catalogue; anything else, or no
            // argument, opens the 4750 one.
            new FrmDmDiaPhuong4750(a.Length > 0 && a[0] == "2cap" ? dmxa4750_loai.Theo2Cap : dmxa4750_loai.Theo4750).ShowDialog();
        }

        [Job("dmdiaphuong-chon", "[matinh]: 011 the 2-level address picker 003 opens; prints the row picked")]
        static void DmDiaPhuongChon(string[] a)
        {
            // The bool is true whenever an argument is given, and that argument is passed as
            // matinh. resultRow stays null when nothing is picked.
            var find = LORDELIX.XML4750.Adapters.DmDiaphuong4750_2Cap.showFrmDmDiaphuong2Cap(a.Length > 0, a.Length > 0 ? a[0] : "");
            Console.WriteLine(find.resultRow == null ? "(none)" : find.resultRow.Cells["id"].Value + " " + find.resultRow.Cells["viettat"].Value + ": "
                + find.resultRow.Cells["tenxa"].Value + ", " + find.resultRow.Cells["tentinh"].Value);
        }

        [Job("xml130-mark", "<mabn> <makb> <maba|-> <macls>: 011 queues a record for the XML 130 export (notify xml4750, xml130.psxml)")]
        static void Xml130Mark(string[] a)
        {
            // A third argument of - means no maba: the record becomes KHAM with an empty maba, and
            // any other value makes a Y_lenh record.
            var hoso = new HOSO(a[0], a[1], a[2] == "-" ? "" : a[2], "", a[2] == "-" ? v_LoaiHoSoKCB.KHAM : v_LoaiHoSoKCB.Y_lenh);
            hoso.MarkCheckInCanlamsang(a[3]);
            Console.WriteLine("queued " + hoso.HoSoInfo.LoaiHoSoKCB + ", MA_LK " + hoso.MaLk);
        }

        [Job("xml130-remove", "<mabn> <makb> <maba|->: 011 takes a record out of the XML 130 queue")]
        static void Xml130Remove(string[] a)
        {
            new HOSO(a[0], a[1], a[2] == "-" ? "" : a[2], "", a[2] == "-" ? v_LoaiHoSoKCB.KHAM : v_LoaiHoSoKCB.Y_lenh).RemoveXML130();
            Console.WriteLine("removed");
        }

        [Job("kyso-giaycv", "<account> <mabn> <makb> <maba>: 011 prints the transfer letter and signs it on the EMR server (setting option.badt)")]
        static void KySoGiayCV(string[] a)
        {
            // The account is set on the shared CommonHis.LoginHis before any HOSO work, so the
            // later calls can read it.
            OTH.Adapter.CommonHis.LoginHis = new OTH.Entity.ELoginHis { taikhoanlv = a[0] };
            DataRow bn = BenhNhan(a[1]);
            var hoso = new HOSO(a[1], a[2], a[3], "", v_LoaiHoSoKCB.Y_lenh, LoaiPhieuKySoEnum.GiayChuyenTuyen, "giaycv");
            // Admission and discharge dates are today, and a patient with no ngaysinh gets today
            // as the birth date through the as/?? fallback.
            new HOSOPL().InGiayCV_TT01(new HOSO.GiayChuyenVien
            {
                soyt = License.LicSupport.TenSYT, tenbv = License.LicSupport.TenBV, hoten = bn["hoten"].ToString(), gioitinh = bn["gioitinh"].ToString(),
                diachi = bn["diachi"].ToString(), ngaysinh = bn["ngaysinh"] as DateTime? ?? DateTime.Today, ngayvv = DateTime.Today, ngayrv = DateTime.Today,
                ngaycv = DateTime.Now, module = "Overview", username = a[0]
            }, true, hoso, true);
        }

        [Job("kyso-todieutri", "<account> <mabn> <makb> <maba> <iddienbien> [huy]: 011 signs (or cancels) a treatment-sheet entry on the EMR server")]
        static void KySoToDieuTri(string[] a)
        {
            OTH.Adapter.CommonHis.LoginHis = new OTH.Entity.ELoginHis { taikhoanlv = a[0] };
            // The fourth HOSO argument is "Hủy ký số" only when a sixth argument equal to huy is
            // given; otherwise it is empty.
            var hoso = new HOSO(a[1], a[2], a[3], a.Length > 5 && a[5] == "huy" ? "Hủy ký số" : "", v_LoaiHoSoKCB.Y_lenh, LoaiPhieuKySoEnum.SoDieuTriTong, "todieutri");
            Console.WriteLine(hoso.KySoToDieuTri(a[4], "Overview") ? "done" : "not done");
        }

        [Job("in-ketqua-xn", "<mabn> <makb> <ordered yyyy-MM-ddTHH:mm> <thangkt> <namkt>: 011 prints the lab results of an order (what the worklists call)")]
        static void InKetQuaXN(string[] a)
        {
            // maba is left empty, and the order time from When is passed as the moment of the
            // order.
            HOSO.ShowKqXetNghiem(new OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo { mabn = a[0], makb = a[1], maba = "" }, When(a[2]), a[3], a[4], null, "");
        }

        /// <summary>The ordered test as a lab worklist hands it on.</summary>
        static EXetnghiem XetNghiem(string[] a)
        {
            DataRow bn = BenhNhan(a[0]);
            // ngaykcb and ngaycodinh both get the order time, and the (int) cast on tuoi holds
            // because the query casts it to int.
            return new EXetnghiem
            {
                mabn = a[0], makb = a[1], macls = a[2], ngaykcb = When(a[3]), ngaycodinh = When(a[3]),
                Benhnhan = new EBenhnhan { hotenbn = bn["hoten"].ToString(), gioitinh = bn["gioitinh"].ToString(), diachi = bn["diachi"].ToString(), tuoi = (int)bn["tuoi"], dvtuoi = "tuổi" }
            };
        }

        [Job("in-sinhthiet", "<mabn> <makb> <macls> <ordered yyyy-MM-ddTHH:mm> <thangkt> <namkt> [phieu|ketqua|ms27]: 011 biopsy request, result or form 27")]
        static void InSinhThiet(string[] a)
        {
            // Without a seventh argument the result form prints. ms27 has its own method; for any
            // other word the bool is true only for ketqua, so phieu, or any unknown word, prints
            // the request.
            string kind = a.Length > 6 ? a[6] : "ketqua";
            if (kind == "ms27") HOSO.ShowKqXetNghiemSinhThiet_MS27(XetNghiem(a), a[4], a[5], null, "");
            else HOSO.ShowKqXetNghiemSinhThiet(XetNghiem(a), a[4], a[5], null, "", kind == "ketqua");
        }

        [Job("in-tebaotucung", "<mabn> <makb> <macls> <ordered yyyy-MM-ddTHH:mm> <thangkt> <namkt> [phieu|ketqua]: 011 cervical cytology request or result")]
        static void InTeBaoTuCung(string[] a)
        {
            // The result prints when the seventh argument is absent or is ketqua; any other word
            // prints the request.
            HOSO.ShowKqXetNghiemTeBaoTuCung(XetNghiem(a), a[4], a[5], null, "", a.Length <= 6 || a[6] == "ketqua");
        }

        [Job("in-hosopl", "<toathuoc|xacnhan06|xacnhan09|xacnhan10|tomtat> <mabn> <makb> <maba>: 011 prescription, inpatient certificates and summary prints")]
        static void InHoSoPL(string[] a)
        {
            DataRow bn = BenhNhan(a[1]);
            var pl = new HOSOPL();
            // The quoted parts of the format are copied literally around day, month and year.
            string ngay = DateTime.Today.ToString("'Ngày 'dd' tháng 'MM' năm 'yyyy");
            // toathuoc prints a prescription. Any word starting with xacnhan prints a certificate
            // whose loai_bc is the rest after its 7 letters, e.g. xacnhan06 gives 06. Any other
            // word prints the summary.
            if (a[0] == "toathuoc")
            {
                var toa = new LORDELIX.XML4750.Dataset.ToaThuoc();
                // The ToaThuoc dataset gets a ToaThuoc table with four string columns and one
                // fixed line.
                var thuoc = toa.Tables.Add("ToaThuoc");
                foreach (string c in new[] { "tenhh", "soluong", "dvt", "cachuong" }) thuoc.Columns.Add(c);
                thuoc.Rows.Add("Paracetamol 500mg", "10", "viên", "Uống 1 viên khi sốt, cách 6 giờ");
                pl.InToaThuoc_TienIch(new HOSO.ToaThuocTienIch
                {
                    soyte = License.LicSupport.TenSYT, tenbv = License.LicSupport.TenBV, title = "ĐƠN THUỐC", mabn = a[1], hotenbn = bn["hoten"].ToString(),
                    gioitinh = bn["gioitinh"].ToString(), diachi = bn["diachi"].ToString(), ngayky = ngay, ngaylap = DateTime.Now, module = "Overview"
                }, toa, true);
            }
            else if (a[0].StartsWith("xacnhan"))
                pl.InGiayXacNhanDieuTriNoiTru(new HOSO.GiayXacNhanDieuTriNoiTru
                {
                    soyt = License.LicSupport.TenSYT, benhvien = License.LicSupport.TenBV, tieude = "GIẤY XÁC NHẬN", mabn = a[1], makb = a[2], maba = a[3],
                    hoten = bn["hoten"].ToString(), gioitinh = bn["gioitinh"].ToString(), diachi = bn["diachi"].ToString(),
                    ngaygiovv = DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy 08:00"), ngaygiorv = DateTime.Today.ToString("dd/MM/yyyy 10:00"),
                    ngaythangnam = ngay, loai_bc = a[0].Substring(7), module = "Overview"
                }, true);
            else
                pl.InTomTatBenhAn_NoiTru(new HOSO.TomTatBenhAnNoiTru
                {
                    soyt = License.LicSupport.TenSYT, benhvien = License.LicSupport.TenBV, tieude = "TÓM TẮT BỆNH ÁN", mabn = a[1], makb = a[2], maba = a[3],
                    hoten = bn["hoten"].ToString(), gioitinh = bn["gioitinh"].ToString(), diachi = bn["diachi"].ToString(), ngaythangnam = ngay, module = "Overview"
                }, true);
        }

        [Job("phanluong", "<mabn> <makb> <makv> <maphong> [xong]: 011 puts a patient in a room's queue (stt per room and day), or marks him served")]
        static void PhanLuong(string[] a)
        {
            // The entry starts as Chua_phuc_vu, with both the working date and the start time set
            // to now.
            var info = new HOSO.PhanLuongInfo { mabn = a[0], makb = a[1], makv = a[2], maphong = a[3], ngaylamviec = DateTime.Now, thoigianbatdau = DateTime.Now, trangthai = trangThai.Chua_phuc_vu };
            // With xong the same entry is updated to Da_phuc_vu with an end time. A false from
            // capnhatPhanLuong is reported as not in the queue, and a false from themPhanLuong as
            // already queued.
            if (a.Length > 4 && a[4] == "xong")
            {
                info.trangthai = trangThai.Da_phuc_vu;
                info.thoigianketthuc = DateTime.Now;
                Console.WriteLine(new HOSOPL().capnhatPhanLuong(info) ? "served" : "not in the queue");
            }
            else Console.WriteLine(new HOSOPL().themPhanLuong(info) ? "queued" : "already queued");
            // stt is read back in every case, by patient, visit and room only, with no date.
            // ExecuteScalar takes the first row returned, and a null prints as nothing after "stt
            // ".
            object stt = LibraryApp.NpgsqlHelper.ExecuteScalar(LibraryApp.ClsConnection.conn, CommandType.Text,
                "SELECT stt FROM current.psphanluong WHERE mabn = @mabn AND makb = @makb AND maphong = @maphong",
                new Npgsql.NpgsqlParameter("mabn", a[0]), new Npgsql.NpgsqlParameter("makb", a[1]), new Npgsql.NpgsqlParameter("maphong", a[3]));
            Console.WriteLine("stt " + stt);
        }
    }
}
