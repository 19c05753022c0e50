/*
 * Drives the form built by InitializeComponent. It loads the rows of a date range into
 * dtThongTinKSK, shows them in dgSo and binds the detail controls to that same table, so every
 * load has to be followed by dataBingding. chkDaGui switches between two lists: the unsent list
 * from GetThongTinKSK, which Xem first rebuilds with DeleteGKSK and Insert, and the sent list from
 * GetThongTinKSKDaGui. Sua, Luu and Boqua move the detail controls between editing and viewing,
 * and Luu writes the row back and clears its stored sign data. For rows ticked in the checkbox
 * column, Word fills signdata through one of three routines picked by a parameter, Print sends
 * rows through GuiGiayKhamSucKhoe and marks them, and InChiTiet moves sent rows back to the unsent
 * list.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using LORDELIX.ThongTinKSK.CLASSES;
using Npgsql;
using System.Net.Security;
using LORDELIX.ThongTinKSK.DAL;
using System.Data;
using System.IO;
using OTH.Common;
using LORDELIX.XML4750;
using LORDELIX.XML4750.FORMS;
using System.IO.Compression;

namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmThongTinKhamSucKhoe : Form
    {
        /// <summary>
        /// Data access objects. The constructor builds them all on the same NpgsqlConnection, which
        /// is also handed to the lookup dialogs.
        /// </summary>
        ThongTinKSKAdapter objThongTinKSKAdapter;
        MaTinhAdapter objMaTinhAdapter;
        MaHuyenAdapter objMaHuyenAdapter;
        MaXaAdapter objMaXaAdapter;

        /// <summary>
        /// Status window shown while a list is being reread. Each handler creates a new instance
        /// and closes it once the load is done.
        /// </summary>
        Status.FrmStatus objFrmStatus;
        /// <summary>
        /// Reads named parameters: the API account and password, the signing service URL and the
        /// signing mode used by the Word button.
        /// </summary>
        GetThamSo objGetTS;
        /// <summary>
        /// Working date passed in by the caller. It sets the initial filter range and the month
        /// used by chkCaThang, and its two-digit year goes into generated numbers.
        /// </summary>
        DateTime ngaylv = new DateTime();
        ClsCommon objClsCommon = new ClsCommon();
        /// <summary>
        /// Table behind dgSo and behind every bound detail control. Each load replaces it with a
        /// new DataTable, so dataBingding must run again afterwards. Handlers walk its rows by
        /// index and read the checkbox column to find ticked rows.
        /// </summary>
        DataTable dtThongTinKSK = new DataTable();
        /// <summary>
        /// Cached code tables. Only the Leave handlers use them, to normalise codes the user types.
        /// </summary>
        DataTable dtMaTinh = new DataTable();
        DataTable dtMaHuyen = new DataTable();
        DataTable dtMaXa = new DataTable();
        /// <summary>
        /// Employee code from the caller. The value "00" unlocks the resend button in the sent
        /// list. The code is also passed to CTS and names the per-user credential file that
        /// KySoVNPT reads.
        /// </summary>
        String taikhoan = "";
        /// <summary>
        /// API account and the GetMD5 hash of its password. Both are passed to SendData in
        /// GuiGiayKhamSucKhoe.
        /// </summary>
        String taikhoan_bv = "";
        String matkhau_bv = "";
        NpgsqlConnection conn;
        /// <summary>
        /// Template document and per-user credential document, both loaded by KySoVNPT.
        /// </summary>
        private XDocument xmldoc;
        private XDocument xmluser;
        /// <summary>
        /// Relative to the process working directory. It must match the path that CreateGKSKXML
        /// writes.
        /// </summary>
        private String URL_XML_FILE = "CKSFOLDER/XmlFileKySo.xml";
        /// <summary>
        /// Set true at the start of each Word run. KySo or KySoVNPT set it false when kyso is 0,
        /// and that suppresses the final success message.
        /// </summary>
        private Boolean chukyso = true;
        /// <summary>
        /// When this is 0 the sign buttons are disabled and KySo and KySoVNPT only show a message.
        /// Base64Xml warns but still stores unsigned data.
        /// </summary>
        private int kyso = 0;

        /// <summary>
        /// Takes the working date, the employee code, an open connection and the signing flag.
        /// Parameters are read through GetThamSo before anything else, and the template file is
        /// written last so that KySoVNPT can load it later.
        /// </summary>
        public FrmThongTinKhamSucKhoe(DateTime ngaylv, String manv, NpgsqlConnection conn, int kyso)
        {
            InitializeComponent();
            this.conn = conn;
            objGetTS = new GetThamSo(conn);
            // Only the hash of the password read on the next line is kept: it is stored in
            // matkhau_bv once the adapter exists.
            String taikhoan_bv = objGetTS.ThamSo("taikhoan_api_ksk");
            String matkhau = objGetTS.ThamSo("matkhau_api_ksk");
            this.ngaylv = ngaylv;
            this.taikhoan = manv;
            this.taikhoan_bv = taikhoan_bv;
            this.kyso = kyso;

            Ctrl.CopyOnGrid.SetCopyOnGrid(dgSo);

            // Stays hidden until cbKetLuan_TextChanged sees the conclusion A0-3.
            cboKhamLai.Visible = false;

            objThongTinKSKAdapter = new ThongTinKSKAdapter(conn);
            objMaTinhAdapter = new MaTinhAdapter(conn);
            objMaHuyenAdapter = new MaHuyenAdapter(conn);
            objMaXaAdapter = new MaXaAdapter(conn);

            // Needs objThongTinKSKAdapter, so this line must stay after the adapters are created.
            matkhau_bv = objThongTinKSKAdapter.GetMD5(matkhau);

            // CreateDirectory does nothing if CKSFOLDER already exists. The folder has to exist
            // before CreateGKSKXML writes into it.
            Directory.CreateDirectory("CKSFOLDER");
            CreateGKSKXML();
        }

        /// <summary>
        /// Writes the empty template that KySoVNPT fills. XmlWriter.Create overwrites an existing
        /// file, which is how KySoVNPT resets the template after storing a signature. KySoVNPT sets
        /// values through Element(name), so every name it sets must exist here; otherwise Element
        /// returns null and the assignment throws NullReferenceException.
        /// </summary>
        private void CreateGKSKXML()
        {
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create("CKSFOLDER/XmlFileKySo.xml"))
            {
                writer.WriteStartElement("root");
                writer.WriteAttributeString("id", "SigningData");
                writer.WriteElementString("UUID", "");
                writer.WriteElementString("CREATEDDATE", "");
                writer.WriteElementString("USERCREATE", "");
                writer.WriteElementString("STATUS", "");
                writer.WriteElementString("ACTION", "");
                writer.WriteElementString("SO", "");
                writer.WriteElementString("HOTEN", "");
                writer.WriteElementString("NGAYSINH", "");
                writer.WriteElementString("GIOITINHVAL", "");
                writer.WriteElementString("SOCMND_PASSPORT", "");
                writer.WriteElementString("NGAYTHANGNAMCAP", "");
                writer.WriteElementString("NOICAP", "");
                writer.WriteElementString("ECITIZENCODE", "");
                writer.WriteElementString("MOBILE", "");
                writer.WriteElementString("EMAIL", "");
                writer.WriteElementString("DIACHITHUONGTRU", "");
                writer.WriteElementString("MATINH_THUONGTRU", "");
                writer.WriteElementString("MAHUYEN_THUONGTRU", "");
                writer.WriteElementString("MAXA_THUONGTRU", "");
                writer.WriteElementString("NONGDOCON", "");
                writer.WriteElementString("DVINONGDOCON", "");
                writer.WriteElementString("MATUY", "");
                writer.WriteElementString("KETLUAN", "");
                writer.WriteElementString("HANGBANGLAI", "");
                writer.WriteElementString("NGAYKETLUAN", "");
                writer.WriteElementString("BACSYKETLUAN", "");
                writer.WriteElementString("NGAYKHAMLAI", "");
                writer.WriteElementString("LYDO", "");
                writer.WriteElementString("TINHTRANGBENH", "");
                writer.WriteEndElement();

                writer.Flush();
            }
        }
        /// <summary>
        /// True when the location catalogue works on two levels. In that mode, province and
        /// district entry is skipped, only the ward is required, and the ward picker also supplies
        /// the province code.
        /// </summary>
        private bool IsUseDmDiaphuong4750_2Cap
        {
            get { return XML4750.Adapters.DmDiaphuong4750_2Cap.Ts_dmdiaphuong_loai == dmxa4750_loai.Theo2Cap; }
        }

        /// <summary>
        /// Fills the grid for the working date and sets the starting state of the controls.
        /// </summary>
        private void FrmThongTinKhamSucKhoe_Load(object sender, EventArgs e)
        {
            cboNgayKham.Value = ngaylv;
            cboDenNgayKham.Value = ngaylv;
            // The order matters. The lookup tables must be filled before any Leave handler runs,
            // and dataBingding must follow the load that replaced dtThongTinKSK.
            loadThongTinKhamSucKhoe();
            loadMaTinh();
            loadMaHuyen();
            loadMaXa();
            dataBingding();

            // The read-only helpers get false here, the same value Boqua and Luu restore. The Sua
            // handler passes true.
            objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { dgSo }, true);
            objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgayCap, cboNgayKetLuan, cboNgaySinh, cboKhamLai }, false);
            objClsCommon.SetReadOnlyEditBox(new Janus.Windows.GridEX.EditControls.EditBox[] { txtMakb, txtSo, txtHoten, txtCmnd, txtNoiCap, txtDiaChi, txtMaXa, txtMaTinh, txtMaHuyen, txtNongDoCon, txtDonVi, txtMaTuy, txtMabv, txtBenhVien, txtBSKetLuan, txtKetLuan, txtState, txtLyDo, txtTinhTrangBenh }, false);
            objClsCommon.SetReadOnlyUIComboBox(new Janus.Windows.EditControls.UIComboBox[] { cbHangBangLai, cbDonViNongDoCon, cbKetLuan, cbMaTuy }, false);
            // The grid-based SetEnableControl call sets the sign buttons first, so the kyso check
            // below can only turn them off.
            objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan });
            if (kyso == 0)
            {
                objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan }, false);
            }

        }
        /// <summary>
        /// Returns true when the adapter's GetTrangThai gives "" or "0" for the makb, and false for
        /// any other value.
        /// </summary>
        public bool UpdateThongTin(String makb)
        {
            String result = objThongTinKSKAdapter.GetTrangThai(makb);
            if (result.Equals("") || result.Equals("0"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebinds every detail control to the current dtThongTinKSK. After a reload the old
        /// bindings still point at the previous table, so they are cleared first; adding a second
        /// binding to the same property would throw ArgumentException. txtSo and txtSoGKSK share
        /// the so column. The date bindings pass formattingEnabled true so that values are
        /// converted between the column type and the calendar.
        /// </summary>
        void dataBingding()
        {
            txtMakb.DataBindings.Clear();
            txtSo.DataBindings.Clear();
            txtHoten.DataBindings.Clear();
            txtCmnd.DataBindings.Clear();
            txtNoiCap.DataBindings.Clear();
            txtDiaChi.DataBindings.Clear();
            txtMaTinh.DataBindings.Clear();
            txtMaHuyen.DataBindings.Clear();
            txtMaXa.DataBindings.Clear();
            txtNongDoCon.DataBindings.Clear();
            txtDonVi.DataBindings.Clear();
            txtMaTuy.DataBindings.Clear();
            txtMabv.DataBindings.Clear();
            txtBenhVien.DataBindings.Clear();
            txtBSKetLuan.DataBindings.Clear();
            txtKetLuan.DataBindings.Clear();
            txtState.DataBindings.Clear();
            txtLyDo.DataBindings.Clear();
            txtTinhTrangBenh.DataBindings.Clear();
            cbHangBangLai.DataBindings.Clear();
            txtGioiTinh.DataBindings.Clear();
            txtsigndata.DataBindings.Clear();
            txtKetLuan.DataBindings.Clear();
            txtDonVi.DataBindings.Clear();
            txtSoGKSK.DataBindings.Clear();
            cboNgaySinh.DataBindings.Clear();
            cboKhamLai.DataBindings.Clear();
            cboNgayCap.DataBindings.Clear();
            cboNgayKetLuan.DataBindings.Clear();
            cboNgayKCB.DataBindings.Clear();

            // Several boxes hold raw codes (dvinongdocon, matuy, ketluan, gioitinh). Their
            // TextChanged handlers mirror those codes into the visible combos and radio buttons,
            // so binding them is enough to update the display.
            txtMakb.DataBindings.Add("TEXT", dtThongTinKSK, "makb");
            txtSo.DataBindings.Add("TEXT", dtThongTinKSK, "so");
            txtHoten.DataBindings.Add("TEXT", dtThongTinKSK, "hoten");
            txtCmnd.DataBindings.Add("TEXT", dtThongTinKSK, "socmnd_passport");
            txtNoiCap.DataBindings.Add("TEXT", dtThongTinKSK, "noicap");
            txtDiaChi.DataBindings.Add("TEXT", dtThongTinKSK, "diachithuongtru");
            txtMaTinh.DataBindings.Add("TEXT", dtThongTinKSK, "matinh_thuongtru");
            txtMaHuyen.DataBindings.Add("TEXT", dtThongTinKSK, "mahuyen_thuongtru");
            txtMaXa.DataBindings.Add("TEXT", dtThongTinKSK, "maxa_thuongtru");
            txtNongDoCon.DataBindings.Add("TEXT", dtThongTinKSK, "nongdocon");
            txtDonVi.DataBindings.Add("TEXT", dtThongTinKSK, "dvinongdocon");
            txtMaTuy.DataBindings.Add("TEXT", dtThongTinKSK, "matuy");
            txtMabv.DataBindings.Add("TEXT", dtThongTinKSK, "idbenhvien");
            txtBenhVien.DataBindings.Add("TEXT", dtThongTinKSK, "benhvien");
            txtBSKetLuan.DataBindings.Add("TEXT", dtThongTinKSK, "bacsyketluan");
            txtKetLuan.DataBindings.Add("TEXT", dtThongTinKSK, "ketluan");
            txtState.DataBindings.Add("TEXT", dtThongTinKSK, "state");
            txtLyDo.DataBindings.Add("TEXT", dtThongTinKSK, "lydo");
            txtTinhTrangBenh.DataBindings.Add("TEXT", dtThongTinKSK, "tinhtrangbenh");
            txtGioiTinh.DataBindings.Add("TEXT", dtThongTinKSK, "gioitinh");
            cbHangBangLai.DataBindings.Add("TEXT", dtThongTinKSK, "hangbanglai");
            txtsigndata.DataBindings.Add("TEXT", dtThongTinKSK, "signdata");
            txtSoGKSK.DataBindings.Add("TEXT", dtThongTinKSK, "so");
            cboNgayCap.DataBindings.Add("VALUE", dtThongTinKSK, "ngaythangnam_cap", true);
            cboNgaySinh.DataBindings.Add("VALUE", dtThongTinKSK, "ngay_sinh", true);
            cboKhamLai.DataBindings.Add("VALUE", dtThongTinKSK, "ngay_kham_lai", true);
            cboNgayKetLuan.DataBindings.Add("VALUE", dtThongTinKSK, "ngay_ket_luan", true);
            cboNgayKCB.DataBindings.Add("VALUE", dtThongTinKSK, "ngaykham", true);
        }

        /// <summary>
        /// Refills the grid for the range cboNgayKham to cboDenNgayKham. The sent branch rebinds by
        /// itself, but the unsent branch leaves rebinding to the caller, which is why Xem, Boqua
        /// and Luu call dataBingding afterwards. Errors go to ErrorGetData, and dtThongTinKSK keeps
        /// its previous table when the fetch throws.
        /// </summary>
        void loadThongTinKhamSucKhoe()
        {
            try
            {
                if (chkDaGui.Checked)
                {
                    dtThongTinKSK = objThongTinKSKAdapter.GetThongTinKSKDaGui(cboNgayKham.Value, cboDenNgayKham.Value);
                    dgSo.DataSource = dtThongTinKSK;
                    dataBingding();

                    // Edit is offered only when the sent list has rows. The sign buttons are then
                    // forced off in this list.
                    if (dgSo.RowCount != 0)
                    {
                        objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnSua });
                    }
                    objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan });
                    objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                    // Only the account "00" gets the resend button, which the designer labels Gửi
                    // lại.
                    if (taikhoan.Equals("00"))
                    {
                        objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnInChiTiet }, true);
                    }

                }
                else
                {
                    // Locks every column except checkbox against both cell and filter editing, so
                    // ticking rows is the only edit the grid allows.
                    for (int i = 0; i < dgSo.RootTable.Columns.Count; i++)
                    {
                        if (!dgSo.RootTable.Columns[i].Key.Equals("checkbox"))
                        {
                            dgSo.RootTable.Columns[i].EditType = Janus.Windows.GridEX.EditType.NoEdit;
                            dgSo.RootTable.Columns[i].FilterEditType = Janus.Windows.GridEX.FilterEditType.NoEdit;
                        }
                    }
                    // Rows are fetched for the two dates in the filter bar.
                    dtThongTinKSK = objThongTinKSKAdapter.GetThongTinKSK(cboNgayKham.Value, cboDenNgayKham.Value);
                    dgSo.DataSource = dtThongTinKSK;
                    // An empty range clears the text boxes and disables editing and resending.
                    if (dgSo.RowCount == 0)
                    {
                        objClsCommon.SetNullTextField(new Janus.Windows.GridEX.EditControls.EditBox[] { txtMakb, txtSo, txtHoten, txtCmnd, txtNoiCap, txtDiaChi, txtMaXa, txtMaTinh, txtMaHuyen, txtNongDoCon, txtDonVi, txtMaTuy, txtMabv, txtBenhVien, txtBSKetLuan, txtKetLuan, txtState, txtLyDo, txtTinhTrangBenh });
                        objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnSua, cbButton.btnInChiTiet }, false);
                    }
                    else
                    {
                        objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnSua }, true);
                        objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnInChiTiet }, false);

                    }
                }
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Opens the province picker. Picking a province clears district and ward, because they
        /// were chosen under the previous province. A null r (no choice) empties the province code.
        /// </summary>
        void showChonMaTinh()
        {
            // In two-level mode the ward picker opens directly, with no district filter.
            if (IsUseDmDiaphuong4750_2Cap == true)
            {
                showChonMaXa("");
            }
            else
            {
                String sql = " SELECT matinh, tentinh FROM current.dmtinh ORDER BY matinh ASC ";

                // FrmFind runs the SQL on conn. The code reads r as the chosen row and treats null
                // as no choice; r[0] is the first selected column, matinh.
                LORDELIX.DanhMuc.FrmFind frmfind = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã tỉnh", new string[] { "Mã", "Tên tỉnh" }, conn);
                frmfind.dgDanhMuc.RootTable.Columns["matinh"].Width = 100;
                frmfind.dgDanhMuc.RootTable.Columns["tentinh"].Width = 250;
                frmfind.AddRowCondition("matinh", "matinh");
                frmfind.AddRowCondition("tentinh", "tentinh");
                frmfind.ShowDialog(this);
                if (frmfind.r != null)
                {
                    txtMaTinh.Text = (frmfind.r[0] == null) ? "" : frmfind.r[0].ToString();
                    txtMaHuyen.Text = "";
                    txtMaXa.Text = "";
                    txtMaHuyen.Select();
                }
                else
                {
                    txtMaTinh.Text = "";
                }
            }
        }

        /// <summary>
        /// Lists only the districts of the given province. Single quotes are doubled so that a code
        /// containing ' cannot end the SQL literal early. A choice clears the ward and moves focus
        /// to it.
        /// </summary>
        void showChonMaHuyen(String matinh)
        {
            String sql = " SELECT mahuyen, tenhuyen FROM current.dmhuyen WHERE matinh = '" + matinh.Replace("'", "''") + "' ORDER BY mahuyen ASC ";

            LORDELIX.DanhMuc.FrmFind frmfind = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã huyện", new string[] { "Mã", "Tên huyện" }, conn);
            frmfind.dgDanhMuc.RootTable.Columns["mahuyen"].Width = 100;
            frmfind.dgDanhMuc.RootTable.Columns["tenhuyen"].Width = 250;
            frmfind.AddRowCondition("mahuyen", "mahuyen");
            frmfind.AddRowCondition("tenhuyen", "tenhuyen");
            frmfind.ShowDialog(this);
            if (frmfind.r != null)
            {
                txtMaHuyen.Text = (frmfind.r[0] == null) ? "" : frmfind.r[0].ToString();
                txtMaXa.Text = "";
                txtMaXa.Select();
            }
            else
            {
                txtMaHuyen.Text = "";
            }
        }

        /// <summary>
        /// Opens the ward picker. Which picker opens depends on IsUseDmDiaphuong4750_2Cap; a
        /// cancelled choice empties the ward in both modes.
        /// </summary>
        void showChonMaXa(String mahuyen)
        {
            if (IsUseDmDiaphuong4750_2Cap == true)
            {
                // The two-level dialog is filtered by the current province text. Its result row
                // gives the ward and, when not empty, also replaces the province code.
                var fFind = XML4750.Adapters.DmDiaphuong4750_2Cap.showFrmDmDiaphuong2Cap(false, txtMaTinh.Text);
                if (fFind.resultRow != null)
                {
                    txtMaXa.Text = fFind.resultRow.Cells["maxa"].Value.toVString();
                    var matinh = fFind.resultRow.Cells["matinh"].Value.toVString();
                    if (matinh.IsNotEmpty()) txtMaTinh.Text = matinh;
                    txtNongDoCon.Select();
                }
                else
                {
                    txtMaXa.Text = "";
                }
            }
            else
            {

                // In three-level mode, lists the wards of the given district, with quotes doubled
                // as in showChonMaHuyen.
                String sql = " SELECT maxa, tenxa FROM current.dmxa WHERE mahuyen = '" + mahuyen.Replace("'", "''") + "' ORDER BY maxa ASC ";

                LORDELIX.DanhMuc.FrmFind frmfind = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã xã", new string[] { "Mã", "Tên xã" }, conn);
                frmfind.dgDanhMuc.RootTable.Columns["maxa"].Width = 100;
                frmfind.dgDanhMuc.RootTable.Columns["tenxa"].Width = 250;
                frmfind.AddRowCondition("maxa", "maxa");
                frmfind.AddRowCondition("tenxa", "tenxa");
                frmfind.ShowDialog(this);
                if (frmfind.r != null)
                {
                    txtMaXa.Text = (frmfind.r[0] == null) ? "" : frmfind.r[0].ToString();
                    txtNongDoCon.Select();
                }
                else
                {
                    txtMaXa.Text = "";
                }
            }
        }
        /// <summary>
        /// Caches every province for txtMaTinh_Leave. On failure the error is reported and the
        /// previous table stays.
        /// </summary>
        void loadMaTinh()
        {
            try
            {
                dtMaTinh = objMaTinhAdapter.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Caches every district for txtMaHuyen_Leave, with the same error handling.
        /// </summary>
        void loadMaHuyen()
        {
            try
            {
                dtMaHuyen = objMaHuyenAdapter.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Caches every ward for txtMaXa_Leave, with the same error handling.
        /// </summary>
        void loadMaXa()
        {
            try
            {
                dtMaXa = objMaXaAdapter.GetData();
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Mirrors the bound gioitinh value into the disabled radio buttons. "1" checks Nam; any
        /// other value, empty included, checks Nữ.
        /// </summary>
        private void txtGioiTinh_TextChanged(object sender, EventArgs e)
        {
            String gioitinh = (txtGioiTinh.Value.ToString()) == null ? "" : txtGioiTinh.Value.ToString();

            if (gioitinh.Equals("1"))
            {
                optNam.Checked = true;
                optNu.Checked = false;
            }
            else
            {
                optNam.Checked = false;
                optNu.Checked = true;
            }
        }

        private void cbButton_ButtonEvtThoat_click(object sender, EventArgs e)
        {
            Dispose(true);
            Close();
        }

        /// <summary>
        /// Rereads the list for the chosen range. Which list is read depends on chkDaGui.
        /// </summary>
        private void cbButton_ButtonEvtXem_click(object sender, EventArgs e)
        {
            // Sent list: the handler only rereads it for the date range, then sets the buttons the
            // same way loadThongTinKhamSucKhoe does.
            if (chkDaGui.Checked)
            {
                Cursor = Cursors.WaitCursor;

                objFrmStatus = new Status.FrmStatus();

                try
                {
                    objFrmStatus.ShowForm();
                    dtThongTinKSK = objThongTinKSKAdapter.GetThongTinKSKDaGui(cboNgayKham.Value, cboDenNgayKham.Value);
                    dgSo.DataSource = dtThongTinKSK;
                    dataBingding();
                    if (dgSo.RowCount != 0)
                    {
                        objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnSua });
                    }
                    objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan });
                    objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                    if (taikhoan.Equals("00"))
                    {
                        objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnInChiTiet }, true);
                    }

                }
                catch (Exception ex)
                {
                    objClsCommon.ErrorGetData(ex);
                }
                finally
                {
                    // The finally block restores the cursor and closes the status window even when
                    // the adapter throws.
                    Cursor = Cursors.Default;

                    objFrmStatus.Close();
                }
            }
            else
            {
                Cursor = Cursors.WaitCursor;

                objFrmStatus = new Status.FrmStatus();


                try
                {
                    objFrmStatus.ShowForm();

                    // Rebuilds the unsent list. The adapter's DeleteGKSK runs, then Insert for the
                    // chosen range, and only then is the list reread, so the grid shows what
                    // Insert produced.
                    objThongTinKSKAdapter.DeleteGKSK();
                    Decimal result = objThongTinKSKAdapter.Insert(cboNgayKham.Value, cboDenNgayKham.Value);

                    // In this mode loadThongTinKhamSucKhoe does not rebind, so dataBingding
                    // follows it.
                    loadThongTinKhamSucKhoe();
                    dataBingding();

                    objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan });
                    if (kyso == 0)
                    {
                        // With kyso 0, whatever the grid-based call just set, the sign buttons end
                        // up disabled.
                        objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                    }
                }
                catch (Exception ex)
                {
                    objClsCommon.ErrorGetData(ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                    objFrmStatus.Close();
                }
            }
        }

        /// <summary>
        /// Puts the button bar in save mode and unlocks the detail fields. txtMakb, txtMabv and
        /// txtBenhVien are left out and keep their loaded values. It then fills defaults: a new
        /// number when none is stored, conclusion A0-1 when it is empty or "0", and a default place
        /// of issue when empty.
        /// </summary>
        private void cbButton_ButtonEvtSua_click(object sender, EventArgs e)
        {
            cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.Luu;
            objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgayCap, cboNgayKetLuan, cboNgaySinh, cboKhamLai }, true);
            objClsCommon.SetReadOnlyEditBox(new Janus.Windows.GridEX.EditControls.EditBox[] { txtSo, txtHoten, txtCmnd, txtNoiCap, txtDiaChi, txtMaXa, txtMaTinh, txtMaHuyen, txtNongDoCon, txtDonVi, txtMaTuy, txtBSKetLuan, txtKetLuan, txtState, txtLyDo, txtTinhTrangBenh }, true);
            objClsCommon.SetReadOnlyUIComboBox(new Janus.Windows.EditControls.UIComboBox[] { cbHangBangLai, cbDonViNongDoCon, cbKetLuan, cbMaTuy }, true);
            // A row without a number gets a placeholder that starts with five underscores, so the
            // next test takes the numbering branch. txtSoGKSK is bound to the same so column.
            if (txtSo.Text == "")
            {
                txtSoGKSK.Text = "_____/GKSKLX/" + txtMabv.Text + "/" + ngaylv.ToString("yy");
            }
            // ketqua holds either the placeholder or the stored number. Only an empty value or the
            // placeholder fetches the last number for the two-digit year of ngaylv from GetSo; a
            // stored number is kept.
            String ketqua = txtSoGKSK.Text;
            if (ketqua.Equals("") || ketqua.Substring(0, 5) == "_____")
            {
                //lay stt chay
                String isogksk = objThongTinKSKAdapter.GetSo(ngaylv.ToString("yy"));
                // setSoGKSK turns the last number returned into the next one, for example
                // 00012/... into 00013/....
                txtSo.Text = setSoGKSK(isogksk);
            }
            if (txtKetLuan.Text.Equals("") || txtKetLuan.Text.Equals("0"))
            {
                txtKetLuan.Text = "A0-1";
            }
            if (txtNoiCap.Text.Equals(""))
            {
                txtNoiCap.Text = "Cục CSQLHC về TTXH";
            }
        }

        /// <summary>
        /// Increments the first '/' segment and keeps its width. For
        /// "00012/GKSKLX/&lt;mabv&gt;/&lt;yy&gt;", st becomes 13, is formatted with "00000" as
        /// "00013" and is rejoined with the other three segments. A first segment of "_____"
        /// restarts at 1, giving "00001". Overflow widens the field: "99999" gives "100000". An
        /// empty first segment (input "") returns "00001/GKSKLX/" plus txtMabv and the two-digit
        /// year. A non-empty first segment must parse as int, and the input needs four segments.
        /// </summary>
        private String setSoGKSK(String input)
        {
            String[] sogksk = input.Split('/');
            int st = 1;
            if ((sogksk[0] ?? "") != "")
            {
                if ((sogksk[0] ?? "") != "_____")
                {
                    st = int.Parse(sogksk[0]) + 1;
                }
                string newst = st.ToString(new string('0', sogksk[0].Length));
                return newst + "/" + sogksk[1] + "/" + sogksk[2] + "/" + sogksk[3];
            }
            else
            {
                return "00001/GKSKLX/" + txtMabv.Text + "/" + ngaylv.ToString("yy");
            }
        }

        /// <summary>
        /// Cancels editing. The fields are locked again, then the list is reread and rebound, so
        /// unsaved values in the controls are replaced by the stored ones. The dgSo overload of
        /// SetNullTextField is given the detail controls, and focus returns to the grid.
        /// </summary>
        private void cbButton_ButtonEvtBoqua_click(object sender, EventArgs e)
        {
            cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.Huy;
            objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgayCap, cboNgayKetLuan, cboNgaySinh, cboKhamLai }, false);
            objClsCommon.SetReadOnlyEditBox(new Janus.Windows.GridEX.EditControls.EditBox[] { txtSo, txtHoten, txtCmnd, txtNoiCap, txtDiaChi, txtMaXa, txtMaTinh, txtMaHuyen, txtNongDoCon, txtDonVi, txtMaTuy, txtMabv, txtBenhVien, txtBSKetLuan, txtKetLuan, txtState, txtLyDo, txtTinhTrangBenh }, false);
            loadThongTinKhamSucKhoe();
            dataBingding();
            objClsCommon.SetReadOnlyUIComboBox(new Janus.Windows.EditControls.UIComboBox[] { cbHangBangLai, cbDonViNongDoCon, cbKetLuan, cbMaTuy }, false);
            objClsCommon.SetNullTextField(dgSo, new Control[] { txtSo, txtHoten, txtCmnd, txtNoiCap, txtDiaChi, txtMaXa, txtMaTinh, txtMaHuyen, txtNongDoCon, txtDonVi, txtMaTuy, txtMabv, txtBenhVien, txtBSKetLuan, txtKetLuan, txtState, txtLyDo, txtTinhTrangBenh, cbHangBangLai });

            if (kyso == 0)
            {
                objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan }, false);
            }

            dgSo.Select();
        }

        /// <summary>
        /// Validates the required fields, writes the edited row with UpdateSua, clears its sign
        /// data and reloads the list.
        /// </summary>
        private void cbButton_ButtonEvtLuu_click(object sender, EventArgs e)
        {
            Decimal gioitinh;
            gioitinh = 0;

            // Gender code: Nam gives 1, anything else 0.
            if (optNam.Checked == true)
            {
                gioitinh = 1;
            }

            // Any IsNullText call that returns true stops the save before anything is written. In
            // two-level mode, province and district may be empty; only the ward is required.
            if (objClsCommon.IsNullText(txtHoten, "Họ tên"))
            {
                return;
            }
            if (objClsCommon.IsNullText(txtMakb, "Makb"))
            {
                return;
            }
            if (IsUseDmDiaphuong4750_2Cap != true)
            {
                if (objClsCommon.IsNullText(txtMaTinh, "Mã tĩnh"))
                {
                    return;
                }
                if (objClsCommon.IsNullText(txtMaHuyen, "Mã huyện"))
                {
                    return;
                }
            }
            if (objClsCommon.IsNullText(txtMaXa, "Mã xã"))
            {
                return;
            }
            // The place of issue is limited to 30 characters here, although the text box accepts
            // 255.
            if (txtNoiCap.TextLength > 30)
            {
                MessageBox.Show("Nơi cấp không được lớn hơn 30 ký tự");
                txtNoiCap.Select();
                return;
            }
            try
            {

                // The button bar leaves save mode before the write. If UpdateSua throws, the
                // exception text is shown, and the relock and reload below are skipped.
                cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.Sua;

                String makb = txtMakb.Text.Trim();
                // The argument order must match the adapter's UpdateSua signature. Dates go in as
                // DateTime values from the calendars and gender as the Decimal above.
                objThongTinKSKAdapter.UpdateSua(txtSo.Text.Trim(),
                                                txtMakb.Text.Trim(),
                                               cbHangBangLai.Text,
                                               cboNgayKetLuan.Value,
                                               (txtNongDoCon.Text.Trim() == null) ? "" : txtNongDoCon.Text.Trim(),
                                               txtDonVi.Text.Trim(),
                                               txtMaTuy.Text.Trim(),
                                               txtBSKetLuan.Text.Trim(),
                                               txtKetLuan.Text.Trim(),
                                               cboKhamLai.Value,
                                               txtLyDo.Text.Trim(),
                                               txtTinhTrangBenh.Text.Trim(),
                                               txtState.Text.Trim(),
                                               cboNgayKCB.Value,
                                               txtHoten.Text.Trim(),
                                               gioitinh,
                                               cboNgaySinh.Value,
                                               txtDiaChi.Text.Trim(),
                                               txtMaXa.Text.Trim(),
                                               txtMaHuyen.Text.Trim(),
                                               txtMaTinh.Text.Trim(),
                                               txtCmnd.Text.Trim(),
                                               cboNgayCap.Value,
                                               txtNoiCap.Text.Trim(),
                                               txtMabv.Text.Trim(),
                                               txtBenhVien.Text.Trim());

                // Runs after UpdateSua, so an edited row has no stored sign data until it is
                // signed again. The row is identified by makb and cboNgayKCB formatted as
                // dd/MM/yyyy.
                objThongTinKSKAdapter.UpdateSignData(txtMakb.Text.Trim(), cboNgayKCB.Value.ToString("dd/MM/yyyy"), "");//Xóa trạng thái ký số
                objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgayCap, cboNgayKetLuan, cboNgaySinh, cboKhamLai }, false);
                objClsCommon.SetReadOnlyUIComboBox(new Janus.Windows.EditControls.UIComboBox[] { cbHangBangLai, cbDonViNongDoCon, cbKetLuan, cbMaTuy }, false);
                objClsCommon.SetReadOnlyEditBox(new Janus.Windows.GridEX.EditControls.EditBox[] { txtSo, txtHoten, txtCmnd, txtNoiCap, txtDiaChi, txtMaXa, txtMaTinh, txtMaHuyen, txtNongDoCon, txtDonVi, txtMaTuy, txtMabv, txtBenhVien, txtBSKetLuan, txtKetLuan, txtState, txtLyDo, txtTinhTrangBenh }, false);
                // Reload and rebind so the grid shows the values just saved.
                loadThongTinKhamSucKhoe();
                dataBingding();
                objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnSua });
                if (kyso == 0)
                {
                    objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void cbButton_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keys act only while the field is editable. F2 opens the picker, Enter opens it only when
        /// the field is empty, Tab or Down moves to the district, and Up jumps to txtNongDoCon.
        /// </summary>
        private void txtMaTinh_KeyDown(object sender, KeyEventArgs e)
        {
            if (!txtMaTinh.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    showChonMaTinh();
                }
                else if (e.KeyCode == Keys.Enter)
                {

                    if (txtMaTinh.Text.Trim().Equals(""))
                    {
                        showChonMaTinh();
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    txtMaHuyen.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtNongDoCon.Select();
                }
            }
        }

        /// <summary>
        /// Every key first checks the province through IsNullText, so district keys do nothing
        /// until a province is entered. Otherwise it behaves like txtMaTinh_KeyDown, with the
        /// picker limited to that province.
        /// </summary>
        private void txtMaHuyen_KeyDown(object sender, KeyEventArgs e)
        {
            if (objClsCommon.IsNullText(txtMaTinh, "Mã tĩnh"))
            {
            }
            else if (!txtMaHuyen.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    showChonMaHuyen(txtMaTinh.Text.Trim());
                }
                else if (e.KeyCode == Keys.Enter)
                {

                    if (txtMaHuyen.Text.Trim().Equals(""))
                    {
                        showChonMaHuyen(txtMaTinh.Text.Trim());
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    txtMaXa.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtNongDoCon.Select();
                }
            }
        }

        /// <summary>
        /// The district requirement applies only in three-level mode; in two-level mode
        /// showChonMaXa ignores its argument. Tab, Down and Up all move focus to txtNongDoCon.
        /// </summary>
        private void txtMaXa_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsUseDmDiaphuong4750_2Cap != true && objClsCommon.IsNullText(txtMaHuyen, "Mã huyện"))
            {
            }
            else if (!txtMaXa.ReadOnly)
            {
                if (e.KeyCode == Keys.F2)
                {
                    showChonMaXa(txtMaHuyen.Text.Trim());
                }
                else if (e.KeyCode == Keys.Enter)
                {

                    if (txtMaXa.Text.Trim().Equals(""))
                    {
                        showChonMaXa(txtMaHuyen.Text.Trim());
                    }
                }
                else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    txtNongDoCon.Select();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    txtNongDoCon.Select();
                }
            }
        }

        /// <summary>
        /// Checks the typed province code against the cached table. On a match the text is replaced
        /// by the stored code; with no match it is left as typed.
        /// </summary>
        private void txtMaTinh_Leave(object sender, EventArgs e)
        {
            if (!txtMaTinh.ReadOnly)
            {
                String matinh = txtMaTinh.Text.Trim();
                DataRow[] foundRows = dtMaTinh.Select("matinh = '" + matinh + "'");

                if (foundRows.GetLength(0) > 0)
                {
                    txtMaTinh.Text = (foundRows[0]["matinh"] == null) ? "" : foundRows[0]["matinh"].ToString();
                }
            }
        }

        /// <summary>
        /// Same check as txtMaTinh_Leave, against the cached district table.
        /// </summary>
        private void txtMaHuyen_Leave(object sender, EventArgs e)
        {
            if (!txtMaHuyen.ReadOnly)
            {
                String mahuyen = txtMaHuyen.Text.Trim();
                DataRow[] foundRows = dtMaHuyen.Select("mahuyen = '" + mahuyen + "'");

                if (foundRows.GetLength(0) > 0)
                {
                    txtMaHuyen.Text = (foundRows[0]["mahuyen"] == null) ? "" : foundRows[0]["mahuyen"].ToString();
                }
            }
        }

        /// <summary>
        /// Same check as txtMaTinh_Leave, against the cached ward table.
        /// </summary>
        private void txtMaXa_Leave(object sender, EventArgs e)
        {
            if (!txtMaXa.ReadOnly)
            {
                String maxa = txtMaXa.Text.Trim();
                DataRow[] foundRows = dtMaXa.Select("maxa = '" + maxa + "'");

                if (foundRows.GetLength(0) > 0)
                {
                    txtMaXa.Text = (foundRows[0]["maxa"] == null) ? "" : foundRows[0]["maxa"].ToString();
                }
            }
        }

        /// <summary>
        /// Fills signdata for each ticked row, then reports once for the whole run.
        /// </summary>
        private void cbButton_ButtonEvtWord_click(object sender, EventArgs e)
        {
            bool isChecked = false;
            // Reset here so that an earlier run with kyso 0 does not hide this run's success
            // message.
            chukyso = true;

            for (int i = 0; i < dtThongTinKSK.Rows.Count; i++)
            {
                var Check = dtThongTinKSK.Rows[i]["checkbox"] == null ? "" : dtThongTinKSK.Rows[i]["checkbox"].ToString();
                if (Check.Equals("True"))
                {
                    isChecked = true;
                    // The mode parameter is read again for each ticked row. "0" or empty stores
                    // unsigned base64 through Base64Xml, "1" uses KySo, "2" uses KySoVNPT, and any
                    // other value skips the row without a message.
                    String loaiKySo = objGetTS.ThamSo("cks.donvi_api_ksk");
                    switch (loaiKySo)
                    {
                        case "0":
                            Base64Xml(i);
                            break;
                        case "":
                            Base64Xml(i);
                            break;
                        case "1":
                            KySo(i);
                            break;
                        case "2":
                            KySoVNPT(i);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Thành công appears when at least one row was ticked and no routine cleared chukyso.
            // Failures on single rows show their own messages but do not clear chukyso.
            if (!isChecked)
            {
                MessageBox.Show("Chưa chọn thông tin cần ký");
            }
            else
            {
                if (chukyso)
                {
                    MessageBox.Show("Thành công");
                }
            }
            // The list is reread after every run, whether or not anything was ticked.
            loadThongTinKhamSucKhoe();
        }

        /// <summary>
        /// Sends each ticked row and marks the rows the service accepts.
        /// </summary>
        private void cbButton_ButtonEvtPrint_click(object sender, EventArgs e)
        {

            bool isChecked = KiemTraCheck();
            if (!isChecked)
            {
                MessageBox.Show("Chưa chọn thông tin cần gửi");
            }
            else
            {
                bool kq = false;
                for (int i = 0; i < dtThongTinKSK.Rows.Count; i++)
                {
                    var Check = dtThongTinKSK.Rows[i]["checkbox"] == null ? "" : dtThongTinKSK.Rows[i]["checkbox"].ToString();
                    if (Check.Equals("True"))
                    {
                        kq = true;
                        var result = GuiGiayKhamSucKhoe(i);
                        // The reply is split on spaces. A first word of Tiếp counts as accepted,
                        // and UpdateTrangThai then marks the row by makb and ngaykham. Any other
                        // reply is shown together with the makb.
                        var column = result.Split(' ');

                        if (column[0].Equals("Tiếp"))
                        {
                            objThongTinKSKAdapter.UpdateTrangThai(dtThongTinKSK.Rows[i]["makb"] == null ? "" : dtThongTinKSK.Rows[i]["makb"].ToString(), dtThongTinKSK.Rows[i]["ngaykham"].ToString());
                        }
                        else
                        {
                            kq = false;
                            MessageBox.Show("makb: " + (dtThongTinKSK.Rows[i]["makb"] == null ? "" : dtThongTinKSK.Rows[i]["makb"].ToString()) + "\r\n" + result);
                        }
                    }
                }
                // kq is set true at each ticked row and false at each rejection, so it reflects
                // only the last ticked row. Accepted then rejected shows no summary; rejected then
                // accepted shows gửi thành công and reloads.
                if (kq)
                {
                    MessageBox.Show("gửi thành công");
                    loadThongTinKhamSucKhoe();
                }
            }

        }

        /// <summary>
        /// Sets the checkbox column of every row in the current table, so only the rows loaded at
        /// that moment are affected.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.Checked)
            {
                for (int i = 0; i < dtThongTinKSK.Rows.Count; i++)
                {
                    dtThongTinKSK.Rows[i]["checkbox"] = true;
                }
            }
            else
            {
                for (int i = 0; i < dtThongTinKSK.Rows.Count; i++)
                {
                    dtThongTinKSK.Rows[i]["checkbox"] = false;
                }
            }
        }

        /// <summary>
        /// Builds the XML in memory from the row's ns, ntnc and nkl columns and the other fields.
        /// It base64-encodes the UTF-8 bytes and passes them with taikhoan to the adapter's CTS, at
        /// the cks.url parameter plus /xml. A non-empty reply is stored with UpdateSignData, keyed
        /// by makb and the start date of the filter range.
        /// </summary>
        public void KySo(int i)
        {

            if (kyso == 0)
            {
                chukyso = false;
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số.");
            }
            else
            {
                //lay thong tin
                var so = dtThongTinKSK.Rows[i]["so"] == null ? "" : dtThongTinKSK.Rows[i]["so"].ToString();
                var hoten = dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString();
                var ns = dtThongTinKSK.Rows[i]["ns"] == null ? "" : dtThongTinKSK.Rows[i]["ns"].ToString();
                var gioitinh = dtThongTinKSK.Rows[i]["gioitinh"] == null ? "" : dtThongTinKSK.Rows[i]["gioitinh"].ToString();
                // Gender is inverted for the document: a stored "0" is written as "1" and any
                // other value as "0". Base64Xml, KySoVNPT and GuiGiayKhamSucKhoe use the same
                // mapping.
                if (dtThongTinKSK.Rows[i]["gioitinh"].ToString().Equals("0"))
                {
                    gioitinh = "1";
                }
                else
                {
                    gioitinh = "0";
                }
                var socmnd_passport = dtThongTinKSK.Rows[i]["socmnd_passport"] == null ? "" : dtThongTinKSK.Rows[i]["socmnd_passport"].ToString();
                var ntnc = dtThongTinKSK.Rows[i]["ntnc"] == null ? "" : dtThongTinKSK.Rows[i]["ntnc"].ToString();
                var noicap = dtThongTinKSK.Rows[i]["noicap"] == null ? "" : dtThongTinKSK.Rows[i]["noicap"].ToString();
                var diachithuongtru = dtThongTinKSK.Rows[i]["diachithuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["diachithuongtru"].ToString();
                var matinh_thuongtru = dtThongTinKSK.Rows[i]["matinh_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["matinh_thuongtru"].ToString();
                var mahuyen_thuongtru = dtThongTinKSK.Rows[i]["mahuyen_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["mahuyen_thuongtru"].ToString();
                var maxa_thuongtru = dtThongTinKSK.Rows[i]["maxa_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["maxa_thuongtru"].ToString();
                var nongdocon = dtThongTinKSK.Rows[i]["nongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["nongdocon"].ToString();
                var dvinongdocon = dtThongTinKSK.Rows[i]["dvinongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["dvinongdocon"].ToString();
                var matuy = dtThongTinKSK.Rows[i]["matuy"] == null ? "" : dtThongTinKSK.Rows[i]["matuy"].ToString();
                var ketluan = dtThongTinKSK.Rows[i]["ketluan"] == null ? "" : dtThongTinKSK.Rows[i]["ketluan"].ToString();
                var hangbanglai = dtThongTinKSK.Rows[i]["hangbanglai"] == null ? "" : dtThongTinKSK.Rows[i]["hangbanglai"].ToString();
                var nkl = dtThongTinKSK.Rows[i]["nkl"] == null ? "" : dtThongTinKSK.Rows[i]["nkl"].ToString();
                var bacsyketluan = dtThongTinKSK.Rows[i]["bacsyketluan"] == null ? "" : dtThongTinKSK.Rows[i]["bacsyketluan"].ToString();
                var ngaykhamlai = dtThongTinKSK.Rows[i]["nkl"] == null ? "" : dtThongTinKSK.Rows[i]["nkl"].ToString();
                var lydo = dtThongTinKSK.Rows[i]["lydo"] == null ? "" : dtThongTinKSK.Rows[i]["lydo"].ToString();
                var tinhtrangbenh = dtThongTinKSK.Rows[i]["tinhtrangbenh"] == null ? "" : dtThongTinKSK.Rows[i]["tinhtrangbenh"].ToString();

                // Only free-text values go through SecurityElement.Escape, which replaces <, >, &,
                // quotes and apostrophes with entities. Codes and dates are inserted as stored.
                String xmldata = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
              " <root Id=\"SigningData\">" +
                    "<UUID></UUID>" +
                    "<CREATEDDATE />" +
                    "<USERCREATE />" +
                     "<STATUS></STATUS>" +
                    "<ACTION />" +
                    "<SO>" + so + "</SO>" +
                    "<HOTEN>" + System.Security.SecurityElement.Escape(hoten) + "</HOTEN>" +
                    "<NGAYSINH>" + ns + "</NGAYSINH>" +
                    "<GIOITINHVAL>" + gioitinh + "</GIOITINHVAL>" +
                    "<SOCMND_PASSPORT>" + socmnd_passport + "</SOCMND_PASSPORT>" +
                    "<NGAYTHANGNAMCAPCMD>" + ntnc + "</NGAYTHANGNAMCAPCMD>" +
                    "<NOICAP>" + System.Security.SecurityElement.Escape(noicap) + "</NOICAP>" +
                    "<ECITIZENCODE></ECITIZENCODE>" +
                  "<MOBILE></MOBILE>" +
                  "<EMAIL></EMAIL>" +
                  "<DIACHITHUONGTRU>" + System.Security.SecurityElement.Escape(diachithuongtru) + "</DIACHITHUONGTRU>" +
                   "<MATINH_THUONGTRU>" + matinh_thuongtru + "</MATINH_THUONGTRU>" +
                 "<MAHUYEN_THUONGTRU>" + mahuyen_thuongtru + "</MAHUYEN_THUONGTRU>" +
                 "<MAXA_THUONGTRU>" + maxa_thuongtru + "</MAXA_THUONGTRU>" +
                     "<NONGDOCON>" + nongdocon + "</NONGDOCON>" +
                     "<DVINONGDOCON>" + dvinongdocon + "</DVINONGDOCON>" +
                    "<MATUY>" + matuy + "</MATUY>" +
                  "<KETLUAN>" + ketluan + "</KETLUAN>" +
                   "<HANGBANGLAI>" + hangbanglai + "</HANGBANGLAI>" +
                    "<NGAYKETLUAN>" + nkl + "</NGAYKETLUAN>" +
                    "<BACSYKETLUAN>" + System.Security.SecurityElement.Escape(bacsyketluan) + "</BACSYKETLUAN>" +
                    "<NGAYKHAMLAI>" + ngaykhamlai + "</NGAYKHAMLAI>" +
                    "<LYDO>" + System.Security.SecurityElement.Escape(lydo) + "</LYDO>" +
                    "<TINHTRANGBENH>" + System.Security.SecurityElement.Escape(tinhtrangbenh) + "</TINHTRANGBENH>" +
"</root>";
                String url = (objGetTS.ThamSo("cks.url") + "/xml");
                String jsonData = xmldata;
                String dataOut = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonData));

                String signData = objThongTinKSKAdapter.CTS(taikhoan, dataOut, url) ?? "";
                // The ?? above turns a null reply into "", so an empty string means signing failed
                // for this row. The calling loop then moves on to the next row.
                if (signData.Equals("") || signData.Equals(null))
                {
                    MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân = " + (dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString()));
                }
                else
                {
                    bool updateSignData = objThongTinKSKAdapter.UpdateSignData(dtThongTinKSK.Rows[i]["makb"] == null ? "" : dtThongTinKSK.Rows[i]["makb"].ToString(), cboNgayKham.Value.ToString("dd/MM/yyyy"), signData);
                    if (!updateSignData)
                    {
                        MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân = " + (dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Fills the template written by CreateGKSKXML with the row's values and saves it. It then
        /// reads the per-user file CKSFOLDER/&lt;taikhoan&gt;.xml and hands the template path and
        /// the /root node path to VNPT_XML_CTS. On success, the bytes of CKSFOLDER/temp.xml become
        /// the row's sign data.
        /// </summary>
        public void KySoVNPT(int i)
        {
            if (kyso == 0)
            {
                chukyso = false;
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số.");

            }
            else
            {
                xmldoc = XDocument.Load(URL_XML_FILE);
                XElement element = xmldoc.Descendants("root").First();

                if (element != null)
                {
                    var so = dtThongTinKSK.Rows[i]["so"] == null ? "" : dtThongTinKSK.Rows[i]["so"].ToString();
                    var hoten = dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString();
                    var ngaysinh = dtThongTinKSK.Rows[i]["ngaysinh"] == null ? "" : dtThongTinKSK.Rows[i]["ngaysinh"].ToString();
                    var gioitinh = dtThongTinKSK.Rows[i]["gioitinh"] == null ? "" : dtThongTinKSK.Rows[i]["gioitinh"].ToString();
                    if (dtThongTinKSK.Rows[i]["gioitinh"].ToString().Equals("0"))
                    {
                        gioitinh = "1";
                    }
                    else
                    {
                        gioitinh = "0";
                    }
                    var socmnd_passport = dtThongTinKSK.Rows[i]["socmnd_passport"] == null ? "" : dtThongTinKSK.Rows[i]["socmnd_passport"].ToString();
                    var ngaythangnamcap = dtThongTinKSK.Rows[i]["ngaythangnamcap"] == null ? "" : dtThongTinKSK.Rows[i]["ngaythangnamcap"].ToString();
                    var noicap = dtThongTinKSK.Rows[i]["noicap"] == null ? "" : dtThongTinKSK.Rows[i]["noicap"].ToString();
                    var diachithuongtru = dtThongTinKSK.Rows[i]["diachithuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["diachithuongtru"].ToString();
                    var matinh_thuongtru = dtThongTinKSK.Rows[i]["matinh_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["matinh_thuongtru"].ToString();
                    var mahuyen_thuongtru = dtThongTinKSK.Rows[i]["mahuyen_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["mahuyen_thuongtru"].ToString();
                    var maxa_thuongtru = dtThongTinKSK.Rows[i]["maxa_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["maxa_thuongtru"].ToString();
                    var nongdocon = dtThongTinKSK.Rows[i]["nongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["nongdocon"].ToString();
                    var dvinongdocon = dtThongTinKSK.Rows[i]["dvinongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["dvinongdocon"].ToString();
                    var matuy = dtThongTinKSK.Rows[i]["matuy"] == null ? "" : dtThongTinKSK.Rows[i]["matuy"].ToString();
                    var ketluan = dtThongTinKSK.Rows[i]["ketluan"] == null ? "" : dtThongTinKSK.Rows[i]["ketluan"].ToString();
                    var hangbanglai = dtThongTinKSK.Rows[i]["hangbanglai"] == null ? "" : dtThongTinKSK.Rows[i]["hangbanglai"].ToString();
                    var ngayketluan = dtThongTinKSK.Rows[i]["ngayketluan"] == null ? "" : dtThongTinKSK.Rows[i]["ngayketluan"].ToString();
                    var bacsyketluan = dtThongTinKSK.Rows[i]["bacsyketluan"] == null ? "" : dtThongTinKSK.Rows[i]["bacsyketluan"].ToString();
                    var ngaykhamlai = dtThongTinKSK.Rows[i]["ngaykhamlai"] == null ? "" : dtThongTinKSK.Rows[i]["ngaykhamlai"].ToString();
                    var lydo = dtThongTinKSK.Rows[i]["lydo"] == null ? "" : dtThongTinKSK.Rows[i]["lydo"].ToString();
                    var tinhtrangbenh = dtThongTinKSK.Rows[i]["tinhtrangbenh"] == null ? "" : dtThongTinKSK.Rows[i]["tinhtrangbenh"].ToString();

                    // Assigning XElement.Value stores plain text, and the writer escapes it on
                    // Save, so no manual escaping is needed here, unlike the string building in
                    // KySo and Base64Xml.
                    element.Element("SO").Value = so;
                    element.Element("HOTEN").Value = hoten;
                    element.Element("NGAYSINH").Value = ngaysinh;
                    element.Element("GIOITINHVAL").Value = gioitinh;
                    element.Element("SOCMND_PASSPORT").Value = socmnd_passport;
                    element.Element("NGAYTHANGNAMCAP").Value = ngaythangnamcap;
                    element.Element("NOICAP").Value = noicap;
                    element.Element("DIACHITHUONGTRU").Value = diachithuongtru;
                    element.Element("MATINH_THUONGTRU").Value = matinh_thuongtru;
                    element.Element("MAHUYEN_THUONGTRU").Value = mahuyen_thuongtru;
                    element.Element("MAXA_THUONGTRU").Value = maxa_thuongtru;
                    element.Element("NONGDOCON").Value = nongdocon;
                    element.Element("DVINONGDOCON").Value = dvinongdocon;
                    element.Element("MATUY").Value = matuy;
                    element.Element("KETLUAN").Value = ketluan;
                    element.Element("HANGBANGLAI").Value = hangbanglai;
                    element.Element("NGAYKETLUAN").Value = ngayketluan;
                    element.Element("BACSYKETLUAN").Value = bacsyketluan;
                    element.Element("NGAYKHAMLAI").Value = ngaykhamlai;
                    element.Element("LYDO").Value = lydo;
                    element.Element("TINHTRANGBENH").Value = tinhtrangbenh;

                    // VNPT_XML_CTS is given the file path, so the filled template must be saved
                    // before that call.
                    xmldoc.Save(URL_XML_FILE);
                    xmluser = XDocument.Load("CKSFOLDER/" + taikhoan + ".xml");
                    XElement xelement = xmluser.Descendants("root").First();
                    VNPT objVNPT = new VNPT();
                    // Each credential entry is stored base64-encoded in the per-user file and
                    // decoded with Base64Decode just before use.
                    String user_secret = objThongTinKSKAdapter.Base64Decode(xelement.Element("user_secret").Value);
                    String client_secret = objThongTinKSKAdapter.Base64Decode(xelement.Element("client_secret").Value);
                    String client_id = objThongTinKSKAdapter.Base64Decode(xelement.Element("client_id").Value);
                    String uid = objThongTinKSKAdapter.Base64Decode(xelement.Element("uid").Value);
                    String pwd = objThongTinKSKAdapter.Base64Decode(xelement.Element("password").Value);



                    String vnpt_token = objVNPT.VNPT_XML_CTS(URL_XML_FILE, user_secret, client_id, client_secret, uid, pwd, "/root");

                    // An empty reply or the text 403 counts as failure. In that case the template
                    // is not reset, but the next row overwrites every element it uses.
                    if (vnpt_token.Equals("") || vnpt_token.Equals(null) || vnpt_token.Equals("403"))
                    {
                        MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân = " + (dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString()));
                    }
                    else
                    {
                        // The signed document is read from CKSFOLDER/temp.xml, base64-encoded and
                        // stored with the filter's start date as its date key; the template is
                        // then rewritten empty.
                        String signData = Convert.ToBase64String(File.ReadAllBytes("CKSFOLDER/temp.xml"));
                        bool updateSignData = objThongTinKSKAdapter.UpdateSignData(dtThongTinKSK.Rows[i]["makb"] == null ? "" : dtThongTinKSK.Rows[i]["makb"].ToString(), cboNgayKham.Value.ToString("dd/MM/yyyy"), signData);
                        //Reset lại file xmldata
                        CreateGKSKXML();

                        if (!updateSignData)
                        {
                            MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân = " + (dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same XML layout as KySo, but from the ngaysinh, ngaythangnamcap, ngayketluan
        /// and ngaykhamlai columns. Its base64 form is stored as sign data without contacting any
        /// service. With kyso 0 it only warns and still stores, and it never clears chukyso.
        /// </summary>
        public void Base64Xml(int i)
        {
            if (kyso == 0)
            {
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số, tài liệu cần ký sẽ được chuyển về dạng base64 không chứa chữ ký.");
            }
            var so = dtThongTinKSK.Rows[i]["so"] == null ? "" : dtThongTinKSK.Rows[i]["so"].ToString();
            var hoten = dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString();
            var ngaysinh = dtThongTinKSK.Rows[i]["ngaysinh"] == null ? "" : dtThongTinKSK.Rows[i]["ngaysinh"].ToString();
            var gioitinh = dtThongTinKSK.Rows[i]["gioitinh"] == null ? "" : dtThongTinKSK.Rows[i]["gioitinh"].ToString();
            if (dtThongTinKSK.Rows[i]["gioitinh"].ToString().Equals("0"))
            {
                gioitinh = "1";
            }
            else
            {
                gioitinh = "0";
            }
            var socmnd_passport = dtThongTinKSK.Rows[i]["socmnd_passport"] == null ? "" : dtThongTinKSK.Rows[i]["socmnd_passport"].ToString();
            var ngaythangnamcap = dtThongTinKSK.Rows[i]["ngaythangnamcap"] == null ? "" : dtThongTinKSK.Rows[i]["ngaythangnamcap"].ToString();
            var noicap = dtThongTinKSK.Rows[i]["noicap"] == null ? "" : dtThongTinKSK.Rows[i]["noicap"].ToString();
            var diachithuongtru = dtThongTinKSK.Rows[i]["diachithuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["diachithuongtru"].ToString();
            var matinh_thuongtru = dtThongTinKSK.Rows[i]["matinh_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["matinh_thuongtru"].ToString();
            var mahuyen_thuongtru = dtThongTinKSK.Rows[i]["mahuyen_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["mahuyen_thuongtru"].ToString();
            var maxa_thuongtru = dtThongTinKSK.Rows[i]["maxa_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["maxa_thuongtru"].ToString();
            var nongdocon = dtThongTinKSK.Rows[i]["nongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["nongdocon"].ToString();
            var dvinongdocon = dtThongTinKSK.Rows[i]["dvinongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["dvinongdocon"].ToString();
            var matuy = dtThongTinKSK.Rows[i]["matuy"] == null ? "" : dtThongTinKSK.Rows[i]["matuy"].ToString();
            var ketluan = dtThongTinKSK.Rows[i]["ketluan"] == null ? "" : dtThongTinKSK.Rows[i]["ketluan"].ToString();
            var hangbanglai = dtThongTinKSK.Rows[i]["hangbanglai"] == null ? "" : dtThongTinKSK.Rows[i]["hangbanglai"].ToString();
            var ngayketluan = dtThongTinKSK.Rows[i]["ngayketluan"] == null ? "" : dtThongTinKSK.Rows[i]["ngayketluan"].ToString();
            var bacsyketluan = dtThongTinKSK.Rows[i]["bacsyketluan"] == null ? "" : dtThongTinKSK.Rows[i]["bacsyketluan"].ToString();
            var ngaykhamlai = dtThongTinKSK.Rows[i]["ngaykhamlai"] == null ? "" : dtThongTinKSK.Rows[i]["ngaykhamlai"].ToString();
            var lydo = dtThongTinKSK.Rows[i]["lydo"] == null ? "" : dtThongTinKSK.Rows[i]["lydo"].ToString();
            var tinhtrangbenh = dtThongTinKSK.Rows[i]["tinhtrangbenh"] == null ? "" : dtThongTinKSK.Rows[i]["tinhtrangbenh"].ToString();

            String xmldata = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
           " <root Id=\"SigningData\">" +
                "<UUID></UUID>" +
                "<CREATEDDATE />" +
                "<USERCREATE />" +
                 "<STATUS></STATUS>" +
                "<ACTION />" +
                "<SO>" + so + "</SO>" +
                "<HOTEN>" + System.Security.SecurityElement.Escape(hoten) + "</HOTEN>" +
                "<NGAYSINH>" + ngaysinh + "</NGAYSINH>" +
                "<GIOITINHVAL>" + gioitinh + "</GIOITINHVAL>" +
                "<SOCMND_PASSPORT>" + socmnd_passport + "</SOCMND_PASSPORT>" +
                "<NGAYTHANGNAMCAP>" + ngaythangnamcap + "</NGAYTHANGNAMCAP>" +
                "<NOICAP>" + System.Security.SecurityElement.Escape(noicap) + "</NOICAP>" +
                "<ECITIZENCODE></ECITIZENCODE>" +
              "<MOBILE></MOBILE>" +
              "<EMAIL></EMAIL>" +
              "<DIACHITHUONGTRU>" + System.Security.SecurityElement.Escape(diachithuongtru) + "</DIACHITHUONGTRU>" +
             "<MATINH_THUONGTRU>" + matinh_thuongtru + "</MATINH_THUONGTRU>" +
             "<MAHUYEN_THUONGTRU>" + mahuyen_thuongtru + "</MAHUYEN_THUONGTRU>" +
             "<MAXA_THUONGTRU>" + maxa_thuongtru + "</MAXA_THUONGTRU>" +
                 "<NONGDOCON>" + nongdocon + "</NONGDOCON>" +
                 "<DVINONGDOCON>" + dvinongdocon + "</DVINONGDOCON>" +
                "<MATUY>" + matuy + "</MATUY>" +
              "<KETLUAN>" + ketluan + "</KETLUAN>" +
               "<HANGBANGLAI>" + hangbanglai + "</HANGBANGLAI>" +
                "<NGAYKETLUAN>" + ngayketluan + "</NGAYKETLUAN>" +
                "<BACSYKETLUAN>" + System.Security.SecurityElement.Escape(bacsyketluan) + "</BACSYKETLUAN>" +
                "<NGAYKHAMLAI>" + ngaykhamlai + "</NGAYKHAMLAI>" +
                "<LYDO>" + System.Security.SecurityElement.Escape(lydo) + "</LYDO>" +
                "<TINHTRANGBENH>" + System.Security.SecurityElement.Escape(tinhtrangbenh) + "</TINHTRANGBENH>" +
"</root>";
            String url = (objGetTS.ThamSo("cks.url") + "/xml");
            String jsonData = xmldata;
            String dataOut = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonData));

            if (dataOut.Equals("") || dataOut.Equals(null))
            {
                MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân = " + (dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString()));
            }
            else
            {
                // Unlike KySo and KySoVNPT, the date key is the row's own ngaykham as text, not
                // the filter's start date.
                String ngaykham = dtThongTinKSK.Rows[i]["ngaykham"] == null ? "" : dtThongTinKSK.Rows[i]["ngaykham"].ToString();
                bool updateSignData = objThongTinKSKAdapter.UpdateSignData(dtThongTinKSK.Rows[i]["makb"] == null ? "" : dtThongTinKSK.Rows[i]["makb"].ToString(), ngaykham, dataOut);
                if (!updateSignData)
                {
                    MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân = " + (dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString()));
                }
            }
        }

        /// <summary>
        /// Posts one row to the /api/hssk/gksk endpoint built by DHThongTin from the parameters. It
        /// authenticates with taikhoan_bv and the hashed password, and sends the row's state and
        /// signdata along with the other fields. The adapter's reply text is returned unchanged;
        /// the caller decides success from its first word.
        /// </summary>
        public String GuiGiayKhamSucKhoe(int i)
        {
            String urlgksk = new DHThongTin(objGetTS).Url("/api/hssk/gksk");
            String gioitinh = dtThongTinKSK.Rows[i]["gioitinh"].ToString().Equals("0") ? "1" : "0";
            var result = objThongTinKSKAdapter.SendData(taikhoan_bv, matkhau_bv, urlgksk,
                dtThongTinKSK.Rows[i]["so"] == null ? "" : dtThongTinKSK.Rows[i]["so"].ToString(),
                dtThongTinKSK.Rows[i]["hoten"] == null ? "" : dtThongTinKSK.Rows[i]["hoten"].ToString(),
                gioitinh,
                dtThongTinKSK.Rows[i]["ns"] == null ? "" : dtThongTinKSK.Rows[i]["ns"].ToString(),
                dtThongTinKSK.Rows[i]["diachithuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["diachithuongtru"].ToString(),
                dtThongTinKSK.Rows[i]["matinh_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["matinh_thuongtru"].ToString(),
                dtThongTinKSK.Rows[i]["mahuyen_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["mahuyen_thuongtru"].ToString(),
                dtThongTinKSK.Rows[i]["maxa_thuongtru"] == null ? "" : dtThongTinKSK.Rows[i]["maxa_thuongtru"].ToString(),
                dtThongTinKSK.Rows[i]["socmnd_passport"] == null ? "" : dtThongTinKSK.Rows[i]["socmnd_passport"].ToString(),
                dtThongTinKSK.Rows[i]["ntnc"] == null ? "" : dtThongTinKSK.Rows[i]["ntnc"].ToString(),
                dtThongTinKSK.Rows[i]["noicap"] == null ? "" : dtThongTinKSK.Rows[i]["noicap"].ToString(),
                dtThongTinKSK.Rows[i]["idbenhvien"] == null ? "" : dtThongTinKSK.Rows[i]["idbenhvien"].ToString(),
                dtThongTinKSK.Rows[i]["benhvien"] == null ? "" : dtThongTinKSK.Rows[i]["benhvien"].ToString(),
                dtThongTinKSK.Rows[i]["nongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["nongdocon"].ToString(),
                dtThongTinKSK.Rows[i]["dvinongdocon"] == null ? "" : dtThongTinKSK.Rows[i]["dvinongdocon"].ToString(),
                dtThongTinKSK.Rows[i]["matuy"] == null ? "" : dtThongTinKSK.Rows[i]["matuy"].ToString(),
                dtThongTinKSK.Rows[i]["nkl"] == null ? "" : dtThongTinKSK.Rows[i]["nkl"].ToString(),
                dtThongTinKSK.Rows[i]["bacsyketluan"] == null ? "" : dtThongTinKSK.Rows[i]["bacsyketluan"].ToString(),
                dtThongTinKSK.Rows[i]["ketluan"] == null ? "" : dtThongTinKSK.Rows[i]["ketluan"].ToString(),
                dtThongTinKSK.Rows[i]["hangbanglai"] == null ? "" : dtThongTinKSK.Rows[i]["hangbanglai"].ToString(),
                dtThongTinKSK.Rows[i]["nkl"] == null ? "" : dtThongTinKSK.Rows[i]["nkl"].ToString(),
                dtThongTinKSK.Rows[i]["lydo"] == null ? "" : dtThongTinKSK.Rows[i]["lydo"].ToString(),
                dtThongTinKSK.Rows[i]["tinhtrangbenh"] == null ? "" : dtThongTinKSK.Rows[i]["tinhtrangbenh"].ToString(),
                dtThongTinKSK.Rows[i]["state"] == null ? "" : dtThongTinKSK.Rows[i]["state"].ToString(),
                dtThongTinKSK.Rows[i]["signdata"] == null ? "" : dtThongTinKSK.Rows[i]["signdata"].ToString());
            return result;
        }

        /// <summary>
        /// True if any row's checkbox value prints as "True". A DBNull cell prints as an empty
        /// string and counts as unticked. The loop does not stop at the first match.
        /// </summary>
        public bool KiemTraCheck()
        {
            bool kq = false;
            for (int i = 0; i < dtThongTinKSK.Rows.Count; i++)
            {
                var Check = dtThongTinKSK.Rows[i]["checkbox"] == null ? "" : dtThongTinKSK.Rows[i]["checkbox"].ToString();
                if (Check.Equals("True"))
                {
                    kq = true;
                }
            }
            return kq;
        }
        private void cbButton_ButtonEvtExcel_click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// cbDonViNongDoCon and txtDonVi mirror each other. The combo text is stored in the bound
        /// box as code 0 or 1, and that code selects index 0 or 1, following the designer's item
        /// order. Other texts leave the code unchanged.
        /// </summary>
        private void cbDonViNongDoCon_TextChanged(object sender, EventArgs e)
        {
            switch (cbDonViNongDoCon.Text.Trim())
            {
                case "miligam/100 ml máu":
                    txtDonVi.Text = "0";
                    break;
                case "miligam/1 lít khí thở":
                    txtDonVi.Text = "1";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same mirroring for drug results: âm tính is stored as 0 and dương tính as 1, matching
        /// the designer's item order in cbMaTuy.
        /// </summary>
        private void cbMaTuy_TextChanged(object sender, EventArgs e)
        {
            switch (cbMaTuy.Text.Trim())
            {
                case "âm tính":
                    txtMaTuy.Text = "0";
                    break;
                case "dương tính":
                    txtMaTuy.Text = "1";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// An empty code clears the combo with index -1. Unknown codes leave the current selection
        /// alone.
        /// </summary>
        private void txtDonVi_TextChanged(object sender, EventArgs e)
        {
            switch (txtDonVi.Text.Trim())
            {
                case "0":
                    cbDonViNongDoCon.SelectedIndex = 0;
                    break;
                case "1":
                    cbDonViNongDoCon.SelectedIndex = 1;
                    break;
                case "":
                    cbDonViNongDoCon.SelectedIndex = -1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Selects the cbMaTuy item for the bound code. Empty clears the selection; other codes
        /// change nothing.
        /// </summary>
        private void txtMaTuy_TextChanged(object sender, EventArgs e)
        {
            switch (txtMaTuy.Text.Trim())
            {
                case "0":
                    cbMaTuy.SelectedIndex = 0;
                    break;
                case "1":
                    cbMaTuy.SelectedIndex = 1;
                    break;
                case "":
                    cbMaTuy.SelectedIndex = -1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves each ticked sent row back to the unsent list through UpdateGuiLai, keyed by makb
        /// and ngaykham as dd/MM/yyyy. When ngaykham is DBNull, DateTime.MinValue is formatted
        /// instead.
        /// </summary>
        private void cbButton_ButtonEvtInChiTiet_click(object sender, EventArgs e)
        {
            // The local keeps hold of the table being looped over. A successful row replaces
            // dtThongTinKSK, and the loop carries on over the original rows.
            DataTable dtChon = dtThongTinKSK;
            for (int i = 0; i < dtChon.Rows.Count; i++)
            {
                var Check = dtChon.Rows[i]["checkbox"] == null ? "" : dtChon.Rows[i]["checkbox"].ToString();
                if (Check.Equals("True"))
                {
                    var makb = dtChon.Rows[i]["makb"] == null ? "" : dtChon.Rows[i]["makb"].ToString();
                    DateTime ngaykham = DateTime.MinValue;
                    if (dtChon.Rows[i]["ngaykham"] != DBNull.Value)
                    {
                        ngaykham = Convert.ToDateTime(dtChon.Rows[i]["ngaykham"]);
                    }
                    bool kq = objThongTinKSKAdapter.UpdateGuiLai(makb, ngaykham.ToString("dd/MM/yyyy"));
                    // Each success reloads the sent list immediately, so with several ticked rows
                    // the list is reread and rebound once per row.
                    if (kq)
                    {
                        MessageBox.Show("Đã chuyển về danh sách chưa gửi");
                        Cursor = Cursors.WaitCursor;

                        objFrmStatus = new Status.FrmStatus();

                        objFrmStatus.ShowForm();
                        dtThongTinKSK = objThongTinKSKAdapter.GetThongTinKSKDaGui(cboNgayKham.Value, cboDenNgayKham.Value);
                        dgSo.DataSource = dtThongTinKSK;
                        dataBingding();
                        objClsCommon.SetEnableControl(dgSo, new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan });
                        objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                        if (taikhoan.Equals("00"))
                        {
                            objClsCommon.SetEnableControl(new System.Windows.Forms.Control[] { cbButton.btnInChiTiet }, true);
                        }
                        Cursor = Cursors.Default;

                        objFrmStatus.Close();
                    }
                    else
                    {
                        MessageBox.Show("Thất bại");
                    }

                }
            }
        }

        /// <summary>
        /// Copies the chosen conclusion into the bound txtKetLuan. Only A0-3 shows the cboKhamLai
        /// date; A0-1 and A0-2 hide it, and other texts change nothing.
        /// </summary>
        private void cbKetLuan_TextChanged(object sender, EventArgs e)
        {
            switch (cbKetLuan.Text.Trim())
            {
                case "A0-1":
                    txtKetLuan.Text = "A0-1";
                    cboKhamLai.Visible = false;
                    break;
                case "A0-2":
                    txtKetLuan.Text = "A0-2";
                    cboKhamLai.Visible = false;
                    break;
                case "A0-3":
                    txtKetLuan.Text = "A0-3";
                    cboKhamLai.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps the stored conclusion to a combo index in designer order: A0-1, A0-2, A0-3. Empty
        /// clears the selection, and unknown values leave it unchanged.
        /// </summary>
        private void txtKetLuan_TextChanged(object sender, EventArgs e)
        {
            switch (txtKetLuan.Text.Trim())
            {
                case "A0-1":
                    cbKetLuan.SelectedIndex = 0;
                    break;
                case "A0-2":
                    cbKetLuan.SelectedIndex = 1;
                    break;
                case "A0-3":
                    cbKetLuan.SelectedIndex = 2;
                    break;
                case "":
                    cbKetLuan.SelectedIndex = -1;
                    break;
                default:
                    break;
            }
        }

        private void txtSoGKSK_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checked: the range becomes the whole month of ngaylv, from day 1 to
        /// DateTime.DaysInMonth; a February in a leap year, for example, ends on day 29. Unchecked:
        /// both ends go back to ngaylv. The read-only helper gets false when checked and true when
        /// unchecked.
        /// </summary>
        private void chkCaThang_Click(object sender, EventArgs e)
        {
            if (chkCaThang.Checked)
            {
                objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgayKham, cboDenNgayKham }, false);
                cboNgayKham.Value = new DateTime(ngaylv.Year, ngaylv.Month, 1);
                cboDenNgayKham.Value = new DateTime(ngaylv.Year, ngaylv.Month, DateTime.DaysInMonth(ngaylv.Year, ngaylv.Month));
            }
            else
            {
                objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgayKham, cboDenNgayKham }, true);
                cboNgayKham.Value = cboDenNgayKham.Value = ngaylv;
            }
        }

        /// <summary>
        /// F2 or Enter both open the doctor picker, whether or not the field is empty.
        /// </summary>
        private void txtBSKetLuan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter)
                show_DmBacSi();
        }

        /// <summary>
        /// Lists staff whose trangthai is '1', with holot and ten joined as hoten. The chosen name
        /// (column 1), not manv, goes into txtBSKetLuan. A null r empties the field.
        /// </summary>
        private void show_DmBacSi()
        {
            String sql = " SELECT manv, holot || ' ' || ten AS hoten "
                    + "FROM current.dmnhanvien " +
                    " WHERE trangthai = '1' " +
                    " ORDER BY manv ";

            LORDELIX.DanhMuc.FrmFind frmfind = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn bác sĩ", new string[] { "Mã NV", "Tên Bác Sĩ" }, conn);
            frmfind.dgDanhMuc.RootTable.Columns["manv"].Width = 100;
            frmfind.dgDanhMuc.RootTable.Columns["hoten"].Width = 250;
            frmfind.AddRowCondition("manv", "Mã NV");
            frmfind.AddRowCondition("hoten", "Tên bác sĩ");
            frmfind.ShowDialog(this);
            if (frmfind.r != null)
            {
                txtBSKetLuan.Text = (frmfind.r[1] == null) ? "" : frmfind.r[1].ToString();
                txtBSKetLuan.Select();
            }
            else
            {
                txtBSKetLuan.Text = "";
            }
        }
    }
}
