/*
 * Screen that lists log entries in a grid. The constructor fixes the module and the all-modules
 * choice, and presets the date range and the account. Each view passes the two pickers and the
 * trimmed account box to GetData, including the first view, which runs on Load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace LibraryApp
{
    /// <summary>
    /// "Nhật ký thao tác": the operation log (current.nhatky, written by the data layer's
    /// NhatKyAdapter) of a module between two dates, for one account or all.
    /// </summary>
    public class FrmNhatKyThaoTac : Form
    {
        private readonly string module;
        private readonly bool bTatCaModule;
        private DateTimePicker dtpTuNgay;
        private DateTimePicker dtpDenNgay;
        private TextBox txtTaiKhoan;
        private Button btnXem;
        private DataGridView dgvNhatKy;

        /// <param name="module">the module's log code (nhatky.module)</param>
        /// <param name="ngay">the day shown first</param>
        /// <param name="bTatCaModule">true: the entries of every module</param>
        /// <param name="taikhoan">"" for every account</param>
        public FrmNhatKyThaoTac(Janus.Windows.Common.VisualStyle visualStyle, string module, DateTime ngay, bool bTatCaModule,
            string tenSYT, string tenBV, string tendv, string taikhoan)
        {
            this.module = module;
            // bTatCaModule is fixed here and cannot be changed from the screen, unlike the dates
            // and the account.
            this.bTatCaModule = bTatCaModule;
            InitializeComponent();
            Text = "Nhật ký thao tác - " + tendv;
            // Trim drops the newline when one name is empty: with only tenBV given, the label
            // shows just that name.
            lblDonVi.Text = (tenSYT + "\n" + tenBV).Trim();
            // Both pickers start on the same day, so the first view covers exactly that day.
            dtpTuNgay.Value = dtpDenNgay.Value = ngay.Date;
            txtTaiKhoan.Text = taikhoan;
        }

        private Label lblDonVi;

        private void InitializeComponent()
        {
            lblDonVi = new Label { Name = "lblDonVi", Location = new Point(8, 6), AutoSize = true };
            dtpTuNgay = new DateTimePicker { Name = "dtpTuNgay", Format = DateTimePickerFormat.Short, Location = new Point(70, 40), Width = 110 };
            dtpDenNgay = new DateTimePicker { Name = "dtpDenNgay", Format = DateTimePickerFormat.Short, Location = new Point(250, 40), Width = 110 };
            txtTaiKhoan = new TextBox { Name = "txtTaiKhoan", Location = new Point(440, 40), Width = 120 };
            btnXem = new Button { Name = "btnXem", Text = "Xem", Location = new Point(575, 39), Width = 75 };
            dgvNhatKy = new DataGridView
            {
                Name = "dgvNhatKy", Location = new Point(8, 72), Size = new Size(884, 420), ReadOnly = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            Controls.Add(new Label { Text = "Từ ngày", Location = new Point(8, 43), AutoSize = true });
            Controls.Add(new Label { Text = "Đến ngày", Location = new Point(190, 43), AutoSize = true });
            Controls.Add(new Label { Text = "Tài khoản", Location = new Point(375, 43), AutoSize = true });
            Controls.AddRange(new Control[] { lblDonVi, dtpTuNgay, dtpDenNgay, txtTaiKhoan, btnXem, dgvNhatKy });
            btnXem.Click += btnXem_Click;
            ClientSize = new Size(900, 500);
            Name = "FrmNhatKyThaoTac";
            Load += btnXem_Click;
        }

        /// <summary>
        /// Also wired to Load, so the starting day's entries appear as soon as the form opens; an
        /// error is shown and leaves the grid as it was.
        /// </summary>
        private void btnXem_Click(object sender, EventArgs e)
        {
            try
            {
                dgvNhatKy.DataSource = GetData(dtpTuNgay.Value.Date, dtpDenNgay.Value.Date, txtTaiKhoan.Text.Trim());
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc nhật ký thao tác.", ex);
            }
        }

        /// <summary>The entries from the first day to the end of the last, oldest first.</summary>
        public DataTable GetData(DateTime tuNgay, DateTime denNgay, string taikhoan)
        {
            // The column aliases become the grid's column headers.
            string sql = " SELECT ngaygio AS \"Ngày giờ\", taikhoan AS \"Tài khoản\", tenmay AS \"Máy\", tacvu AS \"Tác vụ\", " +
                         "        bangdl AS \"Bảng\", hoadon AS \"Chứng từ\", noidung AS \"Nội dung\" " +
                         " FROM current.nhatky " +
                         " WHERE ngaygio >= @tungay AND ngaygio < @denngay " +
                         "   AND (@tatca OR module = @module) AND (@taikhoan = '' OR taikhoan = @taikhoan) " +
                         " ORDER BY ngaygio ";
            // The end bound is midnight after denNgay and is exclusive, so picking the same day
            // twice covers that whole day; a start after the end gives no rows. @tatca true
            // ignores module, and an empty account matches every account.
            return NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text, sql,
                new NpgsqlParameter("@tungay", tuNgay.Date), new NpgsqlParameter("@denngay", denNgay.Date.AddDays(1)),
                new NpgsqlParameter("@tatca", bTatCaModule), new NpgsqlParameter("@module", module),
                new NpgsqlParameter("@taikhoan", taikhoan));
        }
    }
}
