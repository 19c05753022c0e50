/*
 * Dialog that signs an account in. The click handler checks the account and password, then fills
 * the user name, two admin flags, the working date and month, and the hospital's names for the
 * caller to read after the form closes. Login is left false unless every step succeeds, and Thoát
 * sets it false explicitly.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;
using Npgsql;
using Utilities.Classes;

namespace LibraryApp
{
    /// <summary>
    /// Sign-in: checks the account and password against current.dmnhanvien (a working account whose
    /// matkhau is the MD5 of the password), lets the user pick the working date and month, works out
    /// the admin rights, and fills the hospital's names (ClsSystemInfo) from current.system.
    /// </summary>
    public class FrmDangNhap : Form
    {
        /// <summary>True once an account signed in; false when the user gave up.</summary>
        public bool Login;
        /// <summary>The account's groups hold the admin right on this module (psquyennhom).</summary>
        public bool qAdmin;
        /// <summary>The account is in an admin group (dmnhomnd.admin = 1).</summary>
        public bool UserInAdminGroup;
        public DateTime NgayLV;
        /// <summary>The working month as shown, MM/yyyy.</summary>
        public string strThangNam = "";
        public string strUserName = "";
        /// <summary>The working month (MM) and year (yyyy).</summary>
        public string strThangKT = "";
        public string strNamKT = "";

        private readonly FrmCauHinhMay.HopitalModule module;
        private TextBox txtTaiKhoan;
        private TextBox txtMatKhau;
        private DateTimePicker dtpNgayLV;
        private DateTimePicker dtpThangLV;
        private Button btnDangNhap;
        private Button btnThoat;

        public FrmDangNhap(Janus.Windows.Common.VisualStyle visualStyle, FrmCauHinhMay.HopitalModule module)
        {
            this.module = module;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtTaiKhoan = new TextBox { Name = "txtTaiKhoan", Location = new Point(120, 16), Width = 180 };
            txtMatKhau = new TextBox { Name = "txtMatKhau", Location = new Point(120, 46), Width = 180, PasswordChar = '*' };
            dtpNgayLV = new DateTimePicker { Name = "dtpNgayLV", Location = new Point(120, 76), Width = 180, Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy" };
            dtpThangLV = new DateTimePicker { Name = "dtpThangLV", Location = new Point(120, 106), Width = 180, Format = DateTimePickerFormat.Custom, CustomFormat = "MM/yyyy", ShowUpDown = true };
            btnDangNhap = new Button { Name = "btnDangNhap", Text = "Đăng nhập", Location = new Point(120, 144), Width = 88 };
            btnThoat = new Button { Name = "btnThoat", Text = "Thoát", Location = new Point(212, 144), Width = 88 };
            Controls.Add(new Label { Text = "Tài khoản", Location = new Point(16, 19), AutoSize = true });
            Controls.Add(new Label { Text = "Mật khẩu", Location = new Point(16, 49), AutoSize = true });
            Controls.Add(new Label { Text = "Ngày làm việc", Location = new Point(16, 79), AutoSize = true });
            Controls.Add(new Label { Text = "Tháng làm việc", Location = new Point(16, 109), AutoSize = true });
            Controls.AddRange(new Control[] { txtTaiKhoan, txtMatKhau, dtpNgayLV, dtpThangLV, btnDangNhap, btnThoat });
            dtpNgayLV.Value = dtpThangLV.Value = DateTime.Today;
            dtpNgayLV.ValueChanged += (s, e) => dtpThangLV.Value = dtpNgayLV.Value;
            btnDangNhap.Click += btnDangNhap_Click;
            btnThoat.Click += (s, e) => { Login = false; Close(); };
            AcceptButton = btnDangNhap;
            ClientSize = new Size(320, 184);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmDangNhap";
            Text = "Đăng nhập [" + module + "]";
        }

        private void btnDangNhap_Click(object sender, EventArgs e)
        {
            string taikhoan = txtTaiKhoan.Text.Trim();
            try
            {
                DmNhanVienAdapter objNhanVien = new DmNhanVienAdapter();
                DataRow dr = objNhanVien.GetDataBy("taikhoan", taikhoan);
                // An empty account, no matching row, a status other than 1 or a wrong password all
                // give the same warning, clear the password and keep the form open.
                if (taikhoan.Equals("") || dr == null || !dr["trangthai"].ToString().Trim().Equals("1")
                    || !objNhanVien.CheckPassWord(dr["manv"].ToString(), txtMatKhau.Text))
                {
                    MsgBoxAdv.Warning("Tài khoản hoặc mật khẩu không đúng!\nVui lòng kiểm tra lại.");
                    txtMatKhau.Text = "";
                    txtMatKhau.Focus();
                    return;
                }
                // strUserName must be set before the two Exists calls, because Exists sends it as
                // @taikhoan; the stored account text is used, not the typed one.
                strUserName = dr["taikhoan"].ToString();
                UserInAdminGroup = Exists(" SELECT EXISTS (SELECT 1 FROM current.psndnhom nd JOIN current.dmnhomnd nh ON nd.manhom = nh.manhom " +
                                          " WHERE nd.taikhoan = @taikhoan AND COALESCE(nh.admin::integer,0) = 1) ");
                // Each query yields one boolean; qAdmin counts only groups granted the admin right
                // on this form's module, matched case-insensitively against the enum name.
                qAdmin = Exists(" SELECT EXISTS (SELECT 1 FROM current.psndnhom nd JOIN current.psquyennhom qn ON nd.manhom = qn.manhom " +
                                " WHERE nd.taikhoan = @taikhoan AND UPPER(qn.chucnang) = UPPER(@module) AND COALESCE(qn.admin,false)) ");
                NgayLV = dtpNgayLV.Value.Date;
                // Month and year come from the month picker, which follows the date picker but can
                // also be changed on its own; month 3 gives strThangKT "03" and strThangNam "03/"
                // followed by the four-digit year.
                strThangKT = dtpThangLV.Value.ToString("MM");
                strNamKT = dtpThangLV.Value.ToString("yyyy");
                strThangNam = strThangKT + "/" + strNamKT;

                ClsSystemInfo.TenSYT = ClsThamSo.GetThamSo("tensyt");
                ClsSystemInfo.TenBV = ClsThamSo.GetThamSo("tenbv");
                ClsSystemInfo.DiaChi = ClsThamSo.GetThamSo("diachi");
                ClsSystemInfo.DienThoai = ClsThamSo.GetThamSo("dienthoai");
                // Login is set only after all the queries succeeded; an exception on the way shows
                // the error and leaves the dialog open with Login unchanged.
                Login = true;
                Close();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đăng nhập.", ex);
            }
        }

        /// <summary>
        /// Runs a query that returns a single boolean, sending the signed-in account and this
        /// form's module name as parameters.
        /// </summary>
        private bool Exists(string sql)
        {
            return Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(ClsConnection.conn, CommandType.Text, sql,
                new NpgsqlParameter("@taikhoan", strUserName), new NpgsqlParameter("@module", module.ToString())));
        }
    }
}
