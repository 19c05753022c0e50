/*
 * Lists the day's pscobas samples above and, for the selected one, the results its stored answer
 * holds below. Gửi chỉ định writes each unsent order message and marks the sample 1. Answers come
 * either through socket callbacks, with OnReceive handing bytes to Nhan to cut into frames, or
 * through DocThuMuc reading files. Both paths end in NhanKetQua, which stores the answer and marks
 * the sample 2. Lưu kết quả matches the answer's R records to the sample's tests and saves them
 * through PsKhamXN. Socket reads run off the UI thread and reach the form only through
 * BeginInvoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.DataAdapter;
using Utilities.Classes;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>
    /// "Theo dõi kết quả từ Cobas IT": the samples of a day filed for the analysers' middleware (pscobas: the
    /// order message FrmDanhSach made when the sample was taken). Their orders are sent, by the socket the main
    /// window opened (xn.layketqua 2) or as files in xn.folder_cobas_in (3); the answers, read from the socket or
    /// from xn.folder_cobas_out (every xn.cobas_second seconds, or on demand), are kept with the sample, and a
    /// sample's results are saved as its tests' results through PsKhamXN. While open, this workstation holds the
    /// link (cauhinhmay.com).
    /// </summary>
    public class FrmDanhSachCobas : Form
    {
        private readonly DateTime ngayLV;
        private readonly string thangKT, namKT, madv, maphong, tenmay, tenmayw, taikhoan, maBVBH;
        private readonly bool bMaMay;
        private readonly PsCoBasAdapter objPsCoBas = new PsCoBasAdapter();
        private readonly LORDELIX.BLLCLS.CauHinhMay objCauHinhMay = new LORDELIX.BLLCLS.CauHinhMay();
        private readonly LORDELIX.PublicCLS.Classes.ClsCommon objClsCommon = new LORDELIX.PublicCLS.Classes.ClsCommon();
        /// <summary>
        /// Bytes of the frame being gathered, kept across reads until Nhan sees its end.
        /// </summary>
        private readonly List<byte> nhan = new List<byte>();
        /// <summary>
        /// The receive buffer, filled by BeginReceive and copied in OnReceive before the next read
        /// reuses it.
        /// </summary>
        private readonly byte[] buffer = new byte[4096];
        /// <summary>
        /// dangNhan marks a read as pending so BatDauNhan starts no second one. dangDoc stops a
        /// timer tick from reading the folder while a read runs. loiNhan is set by NhanKetQua so
        /// that DocThuMuc keeps the file of a failed answer.
        /// </summary>
        private bool dangNhan, dangDoc, loiNhan;
        // The list open now, which takes what a read of the closed one brings, and what came while none was open.
        private static FrmDanhSachCobas dangMo;
        private static byte[] conLai;
        /// <summary>
        /// The full rows of GetData, message bytes included; the grid shows only a projection of
        /// them.
        /// </summary>
        private DataTable dtMau;
        private DateTimePicker dtpNgay;
        private Button btnTai, btnGui, btnNhan, btnLuu;
        private DataGridView dgvMau, dgvKetQua;
        private Timer tmrNhan;

        public FrmDanhSachCobas(DateTime ngayLV, string thangKT, string namKT, string madv, string maphong, string tenmay, string tenmayw, bool bMaMay, string taikhoan, string tenSYT, string tenBV, string dienThoai, string maBVBH, bool bLicense)
        {
            this.ngayLV = ngayLV;
            this.thangKT = thangKT;
            this.namKT = namKT;
            this.madv = madv;
            this.maphong = maphong;
            this.tenmay = tenmay;
            this.tenmayw = tenmayw;
            this.bMaMay = bMaMay;
            this.taikhoan = taikhoan;
            this.maBVBH = maBVBH;
            dtpNgay = Lab.Date("dtpNgay", ngayLV);
            btnTai = Lab.Button("btnTai", "Tải danh sách");
            btnGui = Lab.Button("btnGui", "Gửi chỉ định");
            btnNhan = Lab.Button("btnNhan", "Nhận kết quả");
            btnLuu = Lab.Button("btnLuu", "Lưu kết quả");
            dgvMau = Lab.Grid("dgvMau");
            dgvKetQua = Lab.Grid("dgvKetQua");
            Controls.Add(Lab.Split(dgvMau, dgvKetQua, 220));
            Controls.Add(Lab.Strip(Lab.Label("Ngày"), dtpNgay, btnTai, btnGui, btnNhan, btnLuu));
            btnTai.Click += (s, e) => LoadDanhSach();
            btnGui.Click += btnGui_Click;
            btnNhan.Click += (s, e) => DocThuMuc();
            btnLuu.Click += btnLuu_Click;
            dgvMau.SelectionChanged += (s, e) => LoadKetQua();
            // Reading the folder, by button or by timer, belongs to mode 3 only.
            btnNhan.Visible = LayKetQua == "3";
            int giay;
            int.TryParse(ClsDangNhap.xnCobas_Second.Trim(), out giay);
            // An xn.cobas_second of "30" gives a tick every 30000 ms. "0", or text that fails to
            // parse, leaves giay 0 and the timer off; the 1000 ms floor only keeps the interval
            // valid.
            tmrNhan = new Timer { Interval = Math.Max(giay, 1) * 1000, Enabled = LayKetQua == "3" && giay > 0 };
            tmrNhan.Tick += (s, e) => DocThuMuc();
            ClientSize = new System.Drawing.Size(1000, 600);
            Name = "FrmDanhSachCobas";
            Text = "Theo dõi kết quả từ Cobas IT";
            Load += FrmDanhSachCobas_Load;
            FormClosed += (s, e) =>
            {
                // Cleared only when it is this form, so a list opened since is not detached.
                if (dangMo == this) dangMo = null;
                tmrNhan.Stop();
                // A failed release is ignored, so the form still closes.
                try { objCauHinhMay.SetNotUseCobas(tenmay, tenmayw); } catch (Exception) { }
            };
        }

        /// <summary>
        /// Read on each use, so a changed setting takes effect at once.
        /// </summary>
        private static string LayKetQua { get { return ClsDangNhap.xnLayKetQua.Trim(); } }

        /// <summary>
        /// The socket belongs to ClsCauHinhMay; this form reads and writes on it but never opens or
        /// closes it.
        /// </summary>
        private static Socket Socket { get { return ClsCauHinhMay.ClientSocket; } }

        private void FrmDanhSachCobas_Load(object sender, EventArgs e)
        {
            try
            {
                objCauHinhMay.SetUseCobas(tenmay, tenmayw);
            }
            catch (Exception ex)
            {
                // The error is shown and the list still opens.
                MsgBoxAdv.Error("Lỗi giữ liên kết cobasIT cho máy này.", ex);
            }
            // Set before BatDauNhan so the first read, and any data held in conLai, has a form to
            // go to.
            dangMo = this;
            BatDauNhan();
            LoadDanhSach();
        }

        /// <summary>The day's samples and what became of them (0 taken, 1 sent, 2 answered).</summary>
        public void LoadDanhSach()
        {
            try
            {
                dtMau = objPsCoBas.GetData(dtpNgay.Value.Date);
                // The message bytes stay in dtMau; MauChon finds them again by soid and mabn, the
                // keys given to Lab.Bind.
                DataTable dt = dtMau.DefaultView.ToTable(false, "soid", "sttngay", "mabn", "makb", "hoten", "gioitinhc", "ngaykcb", "ngayth", "dagui");
                dt.Columns.Add("trangthai", typeof(string));
                foreach (DataRow r in dt.Rows)
                    r["trangthai"] = r["dagui"] + "" == "2" ? "Đã có kết quả" : r["dagui"] + "" == "1" ? "Đã gửi" : "Chưa gửi";
                Lab.Bind(dgvMau, dt, "mabn", "soid");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh sách mẫu gửi cobasIT.", ex);
            }
        }

        private DataRow MauChon
        {
            get
            {
                DataRow dr = Lab.Current(dgvMau);
                // Each ' is doubled for the Select filter, so an id holding a quote still matches.
                return dr == null ? null : dtMau.Select("soid = '" + dr["soid"].ToString().Replace("'", "''") + "' AND mabn = '" + dr["mabn"].ToString().Replace("'", "''") + "'").FirstOrDefault();
            }
        }

        /// <summary>The results the answer of the selected sample holds, test code and value.</summary>
        private void LoadKetQua()
        {
            DataRow dr = MauChon;
            dgvKetQua.DataSource = dr == null ? null : KetQua(dr["astm_ketqua"] as byte[]);
        }

        /// <summary>The R records of an answer (ClsCommon.GetASTM): test code, value, flag.</summary>
        private DataTable KetQua(byte[] astm)
        {
            var dt = new DataTable();
            dt.Columns.Add("macls");
            dt.Columns.Add("ketqua");
            dt.Columns.Add("batthuong", typeof(bool));
            // With no answer yet the table stays empty, which btnLuu_Click takes as having no
            // results.
            if (astm == null || astm.Length == 0) return dt;
            Hashtable h = objClsCommon.GetASTM(Encoding.GetEncoding(1252).GetString(astm), maBVBH);
            // GetASTM keys records by type, with results numbered R1, R2 and on. The loop stops at
            // the first missing number, so R1, R2 and R4 yield two rows.
            for (int i = 1; h.ContainsKey("R" + i); i++)
            {
                string[] f = h["R" + i].ToString().Split('|');
                if (f.Length < 4) continue;
                string flag = f.Length > 6 ? f[6].Trim() : "";
                // The code is field 2 with "^^^" removed, keeping its first component: "^^^GLU^1"
                // gives GLU. Field 3 is the value. Field 6, when present, is the flag, marked
                // abnormal unless it is empty or N. Records of fewer than four fields are skipped.
                dt.Rows.Add(f[2].Replace("^^^", "").Split('^')[0], f[3], flag != "" && flag != "N");
            }
            return dt;
        }

        /// <summary>Sends the orders of the day's samples not yet sent: on the socket (2) or as files in xn.folder_cobas_in (3).</summary>
        private void btnGui_Click(object sender, EventArgs e)
        {
            if (dtMau == null) return;
            DataRow[] chuaGui = dtMau.Select("dagui = 0");
            if (chuaGui.Length == 0)
            {
                MsgBoxAdv.Warning("Không có mẫu nào chưa gửi.");
                return;
            }
            // Only socket mode needs the connection; folder mode writes its files regardless.
            if (LayKetQua == "2" && (Socket == null || !Socket.Connected))
            {
                MsgBoxAdv.Warning("Chưa kết nối tới máy chủ cobasIT [" + ClsDangNhap.xnIP_Port_cobas + "].\nVui lòng kiểm tra lại.");
                return;
            }
            try
            {
                foreach (DataRow dr in chuaGui)
                {
                    byte[] astm = (byte[])dr["astm_gui"];
                    if (LayKetQua == "3")
                        File.WriteAllBytes(Path.Combine(ClsDangNhap.xnFolder_cobas_IN, dr["soid"] + ".astm"), astm);
                    else
                        Socket.Send(astm);
                    // Each sample is marked sent as soon as its message goes out; an error stops
                    // the loop and leaves the earlier ones marked.
                    objPsCoBas.UpdateDaGui(dr["mabn"].ToString(), dr["soid"].ToString(), 1);
                }
                // A read is started after sending, in case none is pending, so the answers are
                // caught.
                BatDauNhan();
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi gửi chỉ định tới cobasIT.", ex);
            }
        }

        /// <summary>Takes what came while no list was open, then reads the socket, once it is connected, until the form closes.</summary>
        private void BatDauNhan()
        {
            byte[] data = conLai;
            // Cleared before use, so held data is never handled twice.
            conLai = null;
            if (data != null) Nhan(data);
            // Returns without reading unless in socket mode, connected, and with no read pending.
            if (LayKetQua != "2" || dangNhan || Socket == null || !Socket.Connected) return;
            dangNhan = true;
            Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, OnReceive, Socket);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no control itself and hands data to the UI
        /// thread with BeginInvoke.
        /// </summary>
        private void OnReceive(IAsyncResult ar)
        {
            int n;
            try { n = ((Socket)ar.AsyncState).EndReceive(ar); }
            catch (Exception) { dangNhan = false; return; }
            // A failed read, or 0 bytes when the peer has closed, ends the loop; clearing dangNhan
            // lets BatDauNhan start it again.
            if (n <= 0) { dangNhan = false; return; }
            byte[] data = buffer.Take(n).ToArray();
            FrmDanhSachCobas f = dangMo;
            // With no list open, the data waits in conLai for the next list's BatDauNhan.
            if (f == null) { conLai = data; dangNhan = false; return; }
            // BeginInvoke fails once the form's handle is gone; the data is then held the same
            // way.
            try { f.BeginInvoke((Action)(() => f.Nhan(data))); }
            catch (Exception) { conLai = data; dangNhan = false; return; }
            // Only the form that is open goes on reading; a closed form's pending read hands over
            // its last data and stops.
            if (f != this) { dangNhan = false; return; }
            try { Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, OnReceive, Socket); }
            catch (Exception) { dangNhan = false; }
        }

        /// <summary>Gathers the socket's bytes into messages: a frame ends with ETX, its checksum and CR LF.</summary>
        private void Nhan(byte[] data)
        {
            foreach (byte b in data)
            {
                nhan.Add(b);
                int etx = nhan.LastIndexOf(3);
                // A frame is complete at an LF with at least three bytes after the last ETX. For
                // example, ETX at index 10 followed by two checksum bytes, CR and LF makes 15
                // bytes, which is at least 14, so the frame goes to NhanKetQua and gathering
                // starts again.
                if (b == 10 && etx >= 0 && nhan.Count >= etx + 4)
                {
                    NhanKetQua(nhan.ToArray());
                    nhan.Clear();
                }
            }
        }

        /// <summary>Takes the answer files of xn.folder_cobas_out.</summary>
        private void DocThuMuc()
        {
            // The flag is cleared in finally, so it is reset even when the read returns early.
            if (dangDoc) return;
            dangDoc = true;
            try
            {
                if (!Directory.Exists(ClsDangNhap.xnFolder_cobas_OUT)) return;
                foreach (string f in Directory.GetFiles(ClsDangNhap.xnFolder_cobas_OUT))
                {
                    NhanKetQua(File.ReadAllBytes(f));
                    // A file is deleted only when its answer was handled without error; an answer
                    // whose id finds no patient also returns without error, so its file is deleted
                    // too.
                    if (!loiNhan) File.Delete(f);
                }
            }
            catch (Exception ex)
            {
                // Stops the timer so a failing folder does not raise the same error on every tick;
                // the button still reads on demand.
                tmrNhan.Stop();
                MsgBoxAdv.Error("Lỗi đọc kết quả từ thư mục [" + ClsDangNhap.xnFolder_cobas_OUT + "].", ex);
            }
            finally
            {
                dangDoc = false;
            }
        }

        /// <summary>Keeps an answer with its sample (by the sample id of its O record) and marks the sample answered.</summary>
        private void NhanKetQua(byte[] astm)
        {
            // Reset for each answer, so the flag reports only the last one.
            loiNhan = false;
            try
            {
                Hashtable h = objClsCommon.GetASTM(Encoding.GetEncoding(1252).GetString(astm), maBVBH);
                string[] o = (h["O"] + "").Split('|');
                // The sample id is the first component of the O record's field 2: "O|1|12345^|..."
                // gives 12345.
                string soid = o.Length > 2 ? o[2].Split('^')[0] : "";
                string mabn = objPsCoBas.GetMaBN(soid);
                // An answer for no filed sample is dropped.
                if (mabn == "") return;
                objPsCoBas.Update(mabn, soid, astm);
                // The answer is stored first, then the sample is marked answered (2).
                objPsCoBas.UpdateDaGui(mabn, soid, 2);
                // Reloaded after each answer so its new state shows at once.
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                loiNhan = true;
                MsgBoxAdv.Error("Lỗi nhận kết quả từ cobasIT.", ex);
            }
        }

        /// <summary>Saves the answered sample's results as its tests' results (PsKhamXN.Add, which then drops the sample).</summary>
        private void btnLuu_Click(object sender, EventArgs e)
        {
            DataRow dr = MauChon;
            if (dr == null) return;
            // The same parsing the lower grid shows.
            DataTable kq = KetQua(dr["astm_ketqua"] as byte[]);
            if (kq.Rows.Count == 0)
            {
                MsgBoxAdv.Warning("Mẫu này chưa có kết quả từ cobasIT.");
                return;
            }
            string mabn = dr["mabn"].ToString(), makb = dr["makb"].ToString(), soid = dr["soid"].ToString();
            DateTime ngaykcb = (DateTime)dr["ngaykcb"];
            try
            {
                var objCLS = new CLS(maBVBH);
                DataTable dt = objPsCoBas.GetChiDinh(mabn, makb, soid, ngaykcb);
                // Columns PsKhamXN.Add reads that GetChiDinh's table lacks; they are filled below.
                dt.Columns.Add("giolaymau", typeof(DateTime));
                dt.Columns.Add("mamay");
                dt.Columns.Add("phuongphapxn");
                DateTime ngayxn = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
                ngayxn = ngayxn.AddTicks(-(ngayxn.Ticks % TimeSpan.TicksPerSecond));
                foreach (DataRow r in kq.Rows)
                {
                    DataRow x = dt.Select("macls = '" + r["macls"].ToString().Replace("'", "''") + "'").FirstOrDefault()
                        ?? dt.Select("macls = '" + objCLS.GetMaCLS(r["macls"].ToString()).Replace("'", "''") + "'").FirstOrDefault();
                    if (x == null) continue;
                    x["ketqua"] = r["ketqua"];
                    x["batthuong"] = r["batthuong"];
                }
                // Only sampled tests (dath 2) with a value are saved; done or blank ones are
                // deleted, and AcceptChanges removes them from the table.
                foreach (DataRow r in dt.Select("ketqua = '' OR ketqua IS NULL OR dath <> 2")) r.Delete();
                dt.AcceptChanges();
                if (dt.Rows.Count == 0)
                {
                    MsgBoxAdv.Warning("Kết quả của mẫu không khớp xét nghiệm nào đã lấy mẫu.");
                    return;
                }
                foreach (DataRow r in dt.Rows)
                {
                    // A doctor code of "--" is saved as empty.
                    if (r["manv"] + "" == "--") r["manv"] = "";
                    // The save time stands as the sample time for every row.
                    r["giolaymau"] = ngayxn;
                    r["mamay"] = ClsCauHinhMay.Mamay;
                    r["phuongphapxn"] = "";
                }
                DataRow nv = new NhanVien().GetDataBy("taikhoan", taikhoan);
                // The performer is the employee of the login account, or empty when there is none.
                string manv = nv == null ? "" : nv["manv"].ToString();
                var objPsKhamXN = new PsKhamXN(maBVBH);
                // Stay, doctor and object are read from the first row and stand for all of the
                // sample's tests.
                objPsKhamXN.pskhamxn = new LORDELIX.DALCLS.Entity.PsKhamXN
                {
                    Mabn = mabn, Makb = makb, Maba = dt.Rows[0]["maba"] + "", Tenmay = tenmay, Taikhoan = taikhoan, Manv = manv,
                    Madv = madv, Maphong = maphong, Ngayxn = ngayxn, Ngaykcb = ngaykcb, Thangkt = thangKT, Namkt = namKT,
                    Bschidinh = dt.Rows[0]["manv"] + "", Manv_nguoithuchien = manv
                };
                objPsKhamXN.Add(dt, dt.Rows[0]["madt"] + "", soid, bMaMay);
                LoadDanhSach();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu kết quả từ cobasIT.", ex);
            }
        }
    }
}
