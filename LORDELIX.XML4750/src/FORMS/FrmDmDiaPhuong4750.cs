/*
 * Maintains the locality catalog table current.dmxa4750 in one of two modes chosen at
 * construction: a three-level layout with district columns (4750), or a two-level layout without
 * them. On load the form fetches the rows for its mode through DmDiaPhuong4750Adapter, shows them
 * in the grid and binds the detail boxes to the same DataTable. An import reads a chosen Excel
 * file into a DataSet with ExcelDataReader and picks one qualifying sheet. It turns each row into
 * an id and an abbreviation, then sends a batch of per-row upsert statements to the adapter before
 * reloading. Only the abbreviation can be edited by hand, and saving rebuilds the row id with the
 * same formulas the import uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OTH.XtraForms.LicenseManager;
using OTH.Entity;
using LORDELIX.XML4750.Adapters;
using System.Data.OleDb;
using OTH.Common;
using DevExpress.XtraEditors;
using Npgsql;
using Excel;
using System.IO;
using OTH.SQL;
using Newtonsoft.Json;
using Janus.Windows.GridEX.EditControls;

namespace LORDELIX.XML4750.FORMS
{
    public class FrmDmDiaPhuong4750 : Form
    {
        private Janus.Windows.Common.VisualStyleManager visualStyleManager1;
        private System.Windows.Forms.Panel panel1;
        private Janus.Windows.GridEX.GridEX dgDmDiaPhuong;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        public ControlButton.ControlButton cbButton;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Janus.Windows.GridEX.EditControls.EditBox txtTenTinh;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaTinh;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.GridEX.EditControls.EditBox txtTenHuyen;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaHuyen;
        private System.Windows.Forms.Label label2;
        private Janus.Windows.GridEX.EditControls.EditBox txtTenXa;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaXa;
        private Janus.Windows.GridEX.EditControls.EditBox txtVietTat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel download;
        /// <summary>
        /// Table returned by the last LoadDmxa4750 call; the grid and every detail box are bound to
        /// it, so replacing it means rebinding through dataBingding.
        /// </summary>
        private DataTable dtDmxa4750 = new DataTable();
        /// <summary>
        /// Mode set by the constructor; it selects which rows are fetched, which columns are shown
        /// and how ids are built on import and save.
        /// </summary>
        private dmxa4750_loai loai = dmxa4750_loai.Theo4750;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run first because InitializeControls edits grid columns and
        /// groups it creates, and loai has to be set before InitializeControls reads it.
        /// </summary>
        public FrmDmDiaPhuong4750(dmxa4750_loai loai)
        {
            InitializeComponent();
            this.loai = loai;
            InitializeControls();
        }

        /// <summary>
        /// In two-level mode hides the district columns, drops the third grouping of the
        /// design-time grid layout and hides the guide link; the three-level layout is left as
        /// designed.
        /// </summary>
        void InitializeControls()
        {
            if (loai == dmxa4750_loai.Theo2Cap)
            {
                this.Text = "Danh mục địa phương 2 cấp";
                dgDmDiaPhuong.RootTable.Columns["mahuyen"].Visible = false;
                dgDmDiaPhuong.RootTable.Columns["tenhuyen"].Visible = false;
                dgDmDiaPhuong.RootTable.Groups.RemoveAt(2);
                this.download.Visible = false;
            }
        }


        /// <summary>
        /// Imports in the form's own mode: the two-level parser when the form was opened for two
        /// levels, otherwise the 4750 sheet format.
        /// </summary>
        private void cbButton_ButtonEvtExcel_click(object sender, EventArgs e)
        {
            ChooseExcelFileAndAddToDatabase(loai==dmxa4750_loai.Theo2Cap);
        }

        /// <summary>
        /// Lets the user pick a .xls or .xlsx file and hands the whole workbook to
        /// AddDataSetToDatabase; the file is opened for reading and closed when the import returns.
        /// </summary>
        void ChooseExcelFileAndAddToDatabase(bool is2Cap = false)
        {
            using (OpenFileDialog op = new OpenFileDialog())
            {

                op.Title = "Chọn tập tin excel";
                op.CheckFileExists = true;
                op.CheckPathExists = true;
                op.Filter = "Excel 2003 files (*.xls)|*.xls|Excel 2007,2010 files (*.xlsx)|*.xlsx";
                op.FilterIndex = 2;
                op.RestoreDirectory = true;
                op.ReadOnlyChecked = true;
                op.ShowReadOnly = true;
                if (op.ShowDialog() == DialogResult.OK)
                {
                    var filePath = op.FileName;

                    using (var fstream = File.Open(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // Failures while parsing or importing are shown as an error message and
                        // end the import; errors from File.Open happen before this try and reach
                        // the caller.
                        try
                        {

                            IExcelDataReader excelReader;
                            // Any path containing "xlsx" anywhere, compared in lower case, is read
                            // as OpenXml; every other path uses the binary reader.
                            if (!filePath.ToLower().Contains("xlsx"))
                            {
                                //1. Reading from a binary Excel file ('97-2003 format; *.xls)
                                excelReader = ExcelReaderFactory.CreateBinaryReader(fstream);
                            }
                            else
                            {
                                //2. Reading from a OpenXml Excel file (2007 format; *.xlsx)
                                excelReader = ExcelReaderFactory.CreateOpenXmlReader(fstream);
                            }
                            // The first sheet row becomes the column names, which the 4750 branch
                            // relies on when it looks for its eight captions by column name.
                            excelReader.IsFirstRowAsColumnNames = true;

                            // Two-level files are searched sheet by sheet for a header row, so no
                            // sheet name is required.
                            if (is2Cap) 
                            {
                                AddDataSetToDatabase(excelReader.AsDataSet(), true);
                                return;
                            }
                            else
                            {
                                // Name is the sheet the reader stands on when opened; a 4750 file
                                // is rejected unless that sheet is named dmdiaphuong4750.
                                if (excelReader.Name != "dmdiaphuong4750")
                                {
                                    MsgBoxAdv.Confirm("Đảm bảo tên Sheet là 'dmdiaphuong4750' để tránh phát sinh lỗi !!!");
                                    return;
                                }
                                else
                                {
                                    DataSet dataSet = excelReader.AsDataSet();
                                    AddDataSetToDatabase(dataSet);
                                    return;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            XMsgBox.Error("Có lỗi xảy ra: " + ex.Message, this);
                            return;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Working state of one import, shared by AddDataSetToDatabase and its helpers; it is a
        /// struct, so helpers take it by ref, otherwise their changes to tableValid, anySheetValid
        /// and the SQL builder would be lost.
        /// </summary>
        private struct ImportState
        {
            public DataTable tableValid;
            public bool is2Cap;
            public StringBuilder sqlBuilder;
            public DataSet dataSet;
            public bool anySheetValid;
        }

        private struct ProvinceArgs
        {
            public string provinceName;
        }

        /// <summary>
        /// Two interchangeable header sets for a two-level sheet, display captions and database
        /// column names, aligned by position so index 0 gives maxa, 1 tenxa and 2 tentinh.
        /// </summary>
        private struct HeaderSpec
        {
            public string[] requiredHeadersCV;
            public string[] requiredHeadersDB;
        }

        /// <summary>
        /// Chooses the sheet to import, builds one upsert statement per row into state.sqlBuilder
        /// and runs them all in one adapter call; the success message appears only when the adapter
        /// returns true.
        /// </summary>
        void AddDataSetToDatabase(DataSet dataSet, bool is2Cap = false)
        {
            var state = new ImportState() {is2Cap = is2Cap, dataSet = dataSet, sqlBuilder = new StringBuilder(), anySheetValid = false, tableValid = null };

            // Chức năng mới danh mục địa phương 2 cấp
            if (state.is2Cap)
            {
                var headers = new HeaderSpec() { requiredHeadersCV = new string[] { "Mã số", "Tên đơn vị hành chính", "Tỉnh" }, requiredHeadersDB = new string[] { "maxa", "tenxa", "tentinh" } };

                // Fills state.tableValid with a normalised maxa/tenxa/tentinh table, plus matinh
                // when present, from the first sheet that has a recognisable header row.
                ReadTwoLevelSheet(ref state, ref headers);

                // Shown when the transformed table has no rows; the message lists both accepted
                // header sets.
                if (!state.tableValid.IsRowCountGreater0())
                {
                    XMsgBox.Warn($"Không tìm thấy dữ liệu theo danh mục địa phương 2 cấp. \nCấu trúc cột excel phải chứa các cột: " +
                  $" \n({headers.requiredHeadersCV.toJoin(",").ToHTMLBoldItalic()}) " +
                  $"\n    hoặc \n({headers.requiredHeadersDB.toJoin(", ").ToHTMLBoldItalic()}.\n" +
                  $"Vui lòng kiểm tra lại.", this);
                    return;
                }
                else if (XMsgBox.Ques($"Dữ liệu danh mục địa phương 2 cấp trong sheet [{state.tableValid.TableName.ToHTMLBold()}], với {state.tableValid.Rows.Count.ToString("###,###").ToHTMLBold()} dòng. Tiếp tục.?"))
                {
                    // Reached only after the user accepts a question naming the sheet and its row
                    // count; declining ends the import without writing anything.
                    state.anySheetValid = true;
                }
                else
                {
                    return;
                }



            }
            // Chức năng 4750
            else
            {
                // A 4750 sheet qualifies only when all eight captions are column names, which the
                // reader takes from the sheet's first row; the first matching table wins and later
                // ones are ignored.
                var requiredColumns = new List<string> { "Mã PX", "Phường Xã", "Tên Tiếng Anh", "Cấp", "Mã QH", "Quận Huyện", "Mã TP", "Tỉnh Thành Phố" };
                foreach (DataTable table in state.dataSet.Tables)
                {
                    if (requiredColumns.All(column => table.Columns.Contains(column)))
                    {
                        state.anySheetValid = true;
                        state.tableValid = table;
                        break;
                    }
                }
            }
            if (state.anySheetValid)
            {
                AppendToBuilderAvailableIn4750(ref state);

                if (DmDiaPhuong4750Adapter.InsertAndUpdateDmxa4750(state.sqlBuilder.ToString()))
                {
                    MsgBoxAdv.Confirm("Thêm thành công.");
                }
                // Reload and rebind happen whether or not the adapter reported success, replacing
                // dtDmxa4750 and the bindings on it.
                LoadDmxa4750();
                dataBingding();
            }
            else
            {
                // Only the 4750 branch gets here, when no table had all eight columns; the
                // two-level branch either returns earlier or sets anySheetValid.
                XMsgBox.Warn("File dữ liệu không hợp lệ!!!");
                return;
            }
        }

        /// <summary>
        /// Strips Vietnamese diacritics: Đ, Ơ and Ư are mapped by hand (Đ has no Unicode
        /// decomposition), then FormD splits accented letters into base letter plus marks,
        /// non-spacing marks are dropped and the rest is recomposed, so "Hà Nội" becomes "Ha Noi".
        /// </summary>
        public static string RemoveDiacritics(string text)
        {
            text = text.Replace("Đ", "D").Replace("đ", "d");
            text = text.Replace("Ơ", "O").Replace("ơ", "o");
            text = text.Replace("Ư", "U").Replace("ư", "u");
            // Lower-cases Xã after Thị so GetInitials, which takes only upper-case word starts,
            // skips it: GetInitials("Thị Xã Sơn Tây") gives ST.
            text = text.Replace("hị Xã", "hị xã");
            string normalizedString = text.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            foreach (char c in normalizedString)
            {
                UnicodeCategory unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }
        /// <summary>
        /// Builds an abbreviation from the capitals that start words, after dropping the first
        /// character and removing diacritics, so the leading word adds nothing: "Phường Phúc Xá"
        /// becomes "huong Phuc Xa" and gives PX.
        /// </summary>
        public static string GetInitials(string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";
            input = input.Substring(1);
            input = RemoveDiacritics(input);
            StringBuilder initials = new StringBuilder();

            // True while waiting for a word's first character; whitespace sets it, and a
            // lower-case start leaves it set, so the rest of that word is skipped until the next
            // space.
            bool nextIsInitial = true;

            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];

                if (char.IsWhiteSpace(c))
                {
                    nextIsInitial = true;
                }
                else if (nextIsInitial)
                {
                    if (char.IsUpper(c))
                    {
                        initials.Append(c);
                        nextIsInitial = false;
                    }
                    else if (char.IsDigit(c))
                    {
                        // A number becomes Q or P plus digits: Q when the character two places
                        // back (the last letter of the previous word with one space between) is n,
                        // P otherwise. A leading zero keeps only the next digit, so "uan 05" gives
                        // Q5 and "huong 07" gives P7.
                        if (c == '0')
                        {
                            if (input[i - 2] == 'n')
                            {
                                initials.Append("Q" + input[i + 1]);
                            }
                            else initials.Append("P" + input[i + 1]);
                            // Skips the digit just appended; with nextIsInitial false the rest of
                            // the word is ignored.
                            i++;
                            nextIsInitial = false;
                        }
                        else
                        {
                            // IndexOf finds the first occurrence of this digit in the whole string
                            // and everything from there to the end is appended, so "huong 12"
                            // gives P12 and "uan 10" gives Q10.
                            var i0 = input.IndexOf(c);
                            if (input[i - 2] == 'n')
                            {
                                initials.Append("Q" + input.Substring(i0));
                            }
                            else initials.Append("P" + input.Substring(i0));
                            i++;
                            nextIsInitial = false;
                        }
                    }
                }
            }

            return initials.ToString();

        }
        private void cbButton_ButtonEvtThoat_click(object sender, EventArgs e)
        {
            Dispose(true);
            Close();
        }

        /// <summary>
        /// All detail boxes start read-only; only the abbreviation box is unlocked later by the
        /// edit button.
        /// </summary>
        private void FrmDmDiaPhuong4750_Load(object sender, EventArgs e)
        {
            LoadDmxa4750();
            dataBingding();
            SetReadOnlyEditBox(new EditBox[] { txtMaXa, txtTenXa, txtMaHuyen, txtTenHuyen, txtMaTinh, txtTenTinh, txtVietTat }, false);
        }

        /// <summary>
        /// Fetches the rows for the current mode and rebinds the grid; with no rows the detail
        /// boxes lose their bindings and text and the edit button is disabled, and both callers
        /// then call dataBingding to restore the bindings.
        /// </summary>
        private void LoadDmxa4750()
        {
            dtDmxa4750 = DmDiaPhuong4750Adapter.getDmxa4750((int)loai);
            dgDmDiaPhuong.DataSource = dtDmxa4750;
            if (dgDmDiaPhuong.RowCount == 0)
            {
                var textFields = new Control[] { txtMaXa,
                txtTenXa,
                txtMaHuyen,
                txtTenHuyen,
                txtMaTinh,
                txtTenTinh,
                txtVietTat };
                SetNullTextField(textFields);
                SetEnableControl(new Control[] { cbButton.btnSua }, false);
            }
            else
            {
                SetEnableControl(new Control[] { cbButton.btnSua }, true);
            }

        }

        /// <summary>
        /// The old bindings are cleared first because dtDmxa4750 is replaced on each reload and
        /// WinForms refuses a second binding on the same property; all boxes share one data source,
        /// so they show the same current row.
        /// </summary>
        private void dataBingding()
        {
            txtMaXa.DataBindings.Clear();
            txtTenXa.DataBindings.Clear();
            txtMaHuyen.DataBindings.Clear();
            txtTenHuyen.DataBindings.Clear();
            txtMaTinh.DataBindings.Clear();
            txtTenTinh.DataBindings.Clear();
            txtVietTat.DataBindings.Clear();
            txtMaXa.DataBindings.Add(new Binding("TEXT", dtDmxa4750, "maxa"));
            txtTenXa.DataBindings.Add(new Binding("TEXT", dtDmxa4750, "tenxa"));
            txtMaHuyen.DataBindings.Add(new Binding("TEXT", dtDmxa4750, "mahuyen"));
            txtTenHuyen.DataBindings.Add(new Binding("TEXT", dtDmxa4750, "tenhuyen"));
            txtMaTinh.DataBindings.Add(new Binding("TEXT", dtDmxa4750, "matinh"));
            txtTenTinh.DataBindings.Add(new Binding("TEXT", dtDmxa4750, "tentinh"));
            txtVietTat.DataBindings.Add(new Binding("TEXT", dtDmxa4750, "viettat"));
        }
        public void SetNullTextField(Control[] ctrl)
        {
            foreach (Control c in ctrl)
            {
                c.DataBindings.Clear();
                c.Text = "";

            }
        }

        public void SetEnableControl(Control[] ctrl, bool flag)
        {
            foreach (Control c in ctrl)
            {
                c.Enabled = flag;
            }
        }

        /// <summary>
        /// flag true makes the boxes editable on the window background; false makes them read-only
        /// on the control background, so locked boxes look inactive.
        /// </summary>
        public void SetReadOnlyEditBox(EditBox[] arrTXT, bool flag)
        {
            foreach (EditBox c in arrTXT)
            {
                c.ReadOnly = (!flag);
                if (flag == false)
                {
                    c.BackColor = Color.FromKnownColor(KnownColor.Control);
                }
                else
                {
                    c.BackColor = Color.FromKnownColor(KnownColor.Window);
                }
            }
        }
        /// <summary>
        /// Only the abbreviation may be edited; every other box stays read-only.
        /// </summary>
        private void cbButton_ButtonEvtSua_click(object sender, EventArgs e)
        {
            this.cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.Sua;
            SetReadOnlyEditBox(new EditBox[] { txtVietTat }, true);


        }

        private void cbButton_ButtonEvtBoqua_click(object sender, EventArgs e)
        {
            this.cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.BoQua;
            SetReadOnlyEditBox(new EditBox[] { txtVietTat }, false);
        }

        /// <summary>
        /// Saves the abbreviation by row id, rebuilt with the import's formulas:
        /// matinh+mahuyen+maxa for 4750 rows, or maxa, a hyphen and ComputeCodeHash of the province
        /// name for two-level rows. Single quotes are doubled before hashing because the import
        /// hashes the already-escaped name, so both produce the same id.
        /// </summary>
        private void cbButton_ButtonEvtLuu_click(object sender, EventArgs e)
        {
            DmDiaPhuong4750Adapter.UpdateVietTat(this.txtVietTat.Text, loai == dmxa4750_loai.Theo2Cap ? txtMaXa.Text + "-" + ComputeCodeHash(txtTenTinh.Text.Replace("'", "''")) : txtMaTinh.Text + this.txtMaHuyen.Text + this.txtMaXa.Text);
            DmDiaPhuong4750Adapter.getDmxa4750((int)dmxa4750_loai.Theo4750);
            this.cbButton.ButtonState = ControlButton.CtrlBtnStateEnum.CoDuLieu;
            SetReadOnlyEditBox(new EditBox[] { txtVietTat }, false);
            dgDmDiaPhuong.Refresh();
            dataBingding();
        }

        /// <summary>
        /// Opens the guide window without blocking and closes it as soon as it loses activation.
        /// </summary>
        private void download_Click(object sender, EventArgs e)
        {
            HuongDanLayDmxa4750 hd = new HuongDanLayDmxa4750();

            hd.Show();
            hd.Deactivate +=
                (object s, EventArgs args) =>
                {
                    hd.Close();
                };
        }

        /// <summary>
        /// This button always uses the two-level parser, whatever mode the form was opened in.
        /// </summary>
        private void cbButton_ButtonEvtLap_click(object sender, EventArgs e)
        {
            ChooseExcelFileAndAddToDatabase(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: the grid's columns and groups come from a layout string in
        /// the form's resources, which InitializeControls later edits by column name and group
        /// index, and the cbButton events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.Common.JanusColorScheme janusColorScheme1 = new Janus.Windows.Common.JanusColorScheme();
            Janus.Windows.GridEX.GridEXLayout dgDmDiaPhuong_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDmDiaPhuong4750));
            this.visualStyleManager1 = new Janus.Windows.Common.VisualStyleManager(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgDmDiaPhuong = new Janus.Windows.GridEX.GridEX();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.download = new System.Windows.Forms.LinkLabel();
            this.txtVietTat = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTenTinh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMaTinh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTenHuyen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMaHuyen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTenXa = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaXa = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cbButton = new ControlButton.ControlButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDmDiaPhuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // visualStyleManager1
            // 
            janusColorScheme1.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            janusColorScheme1.Name = "Scheme0";
            janusColorScheme1.Office2007CustomColor = System.Drawing.Color.Empty;
            janusColorScheme1.VisualStyle = Janus.Windows.Common.VisualStyle.Office2007;
            this.visualStyleManager1.ColorSchemes.Add(janusColorScheme1);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgDmDiaPhuong);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1041, 321);
            this.panel1.TabIndex = 0;
            // 
            // dgDmDiaPhuong
            // 
            this.dgDmDiaPhuong.BuiltInTextsData = "<LocalizableData ID=\"LocalizableStrings\" Collection=\"true\"><RecordNavigator>Dòng:|/</RecordNavigator><FilterRowInfoText>Tìm kiếm</FilterRowInfoText></LocalizableData>";
            this.dgDmDiaPhuong.ColumnAutoResize = true;
            this.dgDmDiaPhuong.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            dgDmDiaPhuong_DesignTimeLayout.LayoutString = resources.GetString("dgDmDiaPhuong_DesignTimeLayout.LayoutString");
            this.dgDmDiaPhuong.DesignTimeLayout = dgDmDiaPhuong_DesignTimeLayout;
            this.dgDmDiaPhuong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDmDiaPhuong.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgDmDiaPhuong.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgDmDiaPhuong.GroupByBoxVisible = false;
            this.dgDmDiaPhuong.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            this.dgDmDiaPhuong.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseRowStyle;
            this.dgDmDiaPhuong.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.dgDmDiaPhuong.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dgDmDiaPhuong.Location = new System.Drawing.Point(0, 0);
            this.dgDmDiaPhuong.Name = "dgDmDiaPhuong";
            this.dgDmDiaPhuong.RecordNavigator = true;
            this.dgDmDiaPhuong.Size = new System.Drawing.Size(1041, 321);
            this.dgDmDiaPhuong.TabIndex = 48;
            this.dgDmDiaPhuong.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgDmDiaPhuong.TotalRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgDmDiaPhuong.TotalRowFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgDmDiaPhuong.TotalRowFormatStyle.ForeColor = System.Drawing.Color.Blue;
            this.dgDmDiaPhuong.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgDmDiaPhuong.UseCompatibleTextRendering = false;
            this.dgDmDiaPhuong.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            this.dgDmDiaPhuong.VisualStyleManager = this.visualStyleManager1;
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.download);
            this.uiGroupBox1.Controls.Add(this.txtVietTat);
            this.uiGroupBox1.Controls.Add(this.label6);
            this.uiGroupBox1.Controls.Add(this.txtTenTinh);
            this.uiGroupBox1.Controls.Add(this.txtMaTinh);
            this.uiGroupBox1.Controls.Add(this.label3);
            this.uiGroupBox1.Controls.Add(this.txtTenHuyen);
            this.uiGroupBox1.Controls.Add(this.txtMaHuyen);
            this.uiGroupBox1.Controls.Add(this.label2);
            this.uiGroupBox1.Controls.Add(this.txtTenXa);
            this.uiGroupBox1.Controls.Add(this.label1);
            this.uiGroupBox1.Controls.Add(this.txtMaXa);
            this.uiGroupBox1.Controls.Add(this.cbButton);
            this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uiGroupBox1.Location = new System.Drawing.Point(0, 321);
            this.uiGroupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(1041, 197);
            this.uiGroupBox1.TabIndex = 1;
            this.uiGroupBox1.Text = "Chi tiết";
            this.uiGroupBox1.VisualStyleManager = this.visualStyleManager1;
            // 
            // download
            // 
            this.download.AutoSize = true;
            this.download.Location = new System.Drawing.Point(9, 164);
            this.download.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.download.Name = "download";
            this.download.Size = new System.Drawing.Size(233, 13);
            this.download.TabIndex = 19;
            this.download.TabStop = true;
            this.download.Text = "Hướng dẫn và Download danh mục địa phương";
            this.download.Click += new System.EventHandler(this.download_Click);
            // 
            // txtVietTat
            // 
            this.txtVietTat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtVietTat.Location = new System.Drawing.Point(108, 107);
            this.txtVietTat.MaxLength = 50;
            this.txtVietTat.Name = "txtVietTat";
            this.txtVietTat.Size = new System.Drawing.Size(851, 20);
            this.txtVietTat.TabIndex = 18;
            this.txtVietTat.VisualStyleManager = this.visualStyleManager1;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(58, 110);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Viết tắt :";
            // 
            // txtTenTinh
            // 
            this.txtTenTinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTenTinh.Location = new System.Drawing.Point(214, 81);
            this.txtTenTinh.MaxLength = 255;
            this.txtTenTinh.Name = "txtTenTinh";
            this.txtTenTinh.Size = new System.Drawing.Size(746, 20);
            this.txtTenTinh.TabIndex = 12;
            this.txtTenTinh.VisualStyleManager = this.visualStyleManager1;
            // 
            // txtMaTinh
            // 
            this.txtMaTinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaTinh.Location = new System.Drawing.Point(108, 81);
            this.txtMaTinh.MaxLength = 255;
            this.txtMaTinh.Name = "txtMaTinh";
            this.txtMaTinh.Size = new System.Drawing.Size(106, 20);
            this.txtMaTinh.TabIndex = 11;
            this.txtMaTinh.VisualStyleManager = this.visualStyleManager1;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(70, 84);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Tỉnh :";
            // 
            // txtTenHuyen
            // 
            this.txtTenHuyen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTenHuyen.Location = new System.Drawing.Point(214, 55);
            this.txtTenHuyen.MaxLength = 255;
            this.txtTenHuyen.Name = "txtTenHuyen";
            this.txtTenHuyen.Size = new System.Drawing.Size(746, 20);
            this.txtTenHuyen.TabIndex = 9;
            this.txtTenHuyen.VisualStyleManager = this.visualStyleManager1;
            // 
            // txtMaHuyen
            // 
            this.txtMaHuyen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaHuyen.Location = new System.Drawing.Point(108, 55);
            this.txtMaHuyen.MaxLength = 255;
            this.txtMaHuyen.Name = "txtMaHuyen";
            this.txtMaHuyen.Size = new System.Drawing.Size(106, 20);
            this.txtMaHuyen.TabIndex = 8;
            this.txtMaHuyen.VisualStyleManager = this.visualStyleManager1;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(60, 58);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Huyện :";
            // 
            // txtTenXa
            // 
            this.txtTenXa.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTenXa.Location = new System.Drawing.Point(214, 28);
            this.txtTenXa.MaxLength = 255;
            this.txtTenXa.Name = "txtTenXa";
            this.txtTenXa.Size = new System.Drawing.Size(746, 20);
            this.txtTenXa.TabIndex = 6;
            this.txtTenXa.VisualStyleManager = this.visualStyleManager1;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(78, 31);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Xã :";
            // 
            // txtMaXa
            // 
            this.txtMaXa.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaXa.Location = new System.Drawing.Point(108, 28);
            this.txtMaXa.MaxLength = 255;
            this.txtMaXa.Name = "txtMaXa";
            this.txtMaXa.Size = new System.Drawing.Size(106, 20);
            this.txtMaXa.TabIndex = 4;
            this.txtMaXa.VisualStyleManager = this.visualStyleManager1;
            // 
            // cbButton
            // 
            this.cbButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbButton.BackColor = System.Drawing.Color.Transparent;
            this.cbButton.BtnChonState = false;
            this.cbButton.BtnExcelState = true;
            this.cbButton.BtnInBTCState = false;
            this.cbButton.BtnInChiTietState = false;
            this.cbButton.BtnLapState = false;
            this.cbButton.BtnPrintState = false;
            this.cbButton.BtnSuaState = true;
            this.cbButton.BtnThemState = false;
            this.cbButton.BtnThoatState = true;
            this.cbButton.BtnWordState = false;
            this.cbButton.BtnXemState = false;
            this.cbButton.BtnXoaState = false;
            this.cbButton.ButtonSize = new System.Drawing.Size(166, 34);
            this.cbButton.ButtonSpace = 0;
            this.cbButton.CtrlBtnBackColor = System.Drawing.SystemColors.Control;
            this.cbButton.CtrlBtnBackgroundImage = null;
            this.cbButton.CtrlBtnFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbButton.CtrlBtnForeColor = System.Drawing.SystemColors.ControlText;
            this.cbButton.CtrlBtnGroupBoxVisible = false;
            this.cbButton.CtrlBtnStyle = ControlButton.CtrlBtnStyleEnum.Standard;
            this.cbButton.CtrlBtnStyleGroup = ControlButton.CtrlBtnStyleGroupEnum.SuaLuuBoQua;
            this.cbButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbButton.ImgChinh = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgChinh")));
            this.cbButton.ImgChon = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgChon")));
            this.cbButton.ImgExcel = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgExcel")));
            this.cbButton.ImgIn = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgIn")));
            this.cbButton.ImgInBTC = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgInBTC")));
            this.cbButton.ImgInChiTiet = null;
            this.cbButton.ImgLap = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgLap")));
            this.cbButton.ImgThem = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgThem")));
            this.cbButton.ImgThoat = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgThoat")));
            this.cbButton.ImgWord = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgWord")));
            this.cbButton.ImgXem = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgXem")));
            this.cbButton.ImgXoa = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgXoa")));
            this.cbButton.Location = new System.Drawing.Point(268, 136);
            this.cbButton.Margin = new System.Windows.Forms.Padding(0);
            this.cbButton.Name = "cbButton";
            this.cbButton.Size = new System.Drawing.Size(522, 58);
            this.cbButton.TabIndex = 3;
            this.cbButton.TextBoqua = "  &Bỏ qua";
            this.cbButton.TextChon = "&Chọn";
            this.cbButton.TextExcel = "&Import Excel";
            this.cbButton.TextIn = "&Gửi";
            this.cbButton.TextInBTC = "     In &BTC";
            this.cbButton.TextInChiTiet = "Gửi lại";
            this.cbButton.TextLap = "&Import Excel 2 Cấp";
            this.cbButton.TextLuu = "&Lưu";
            this.cbButton.TextSua = "C&hỉnh";
            this.cbButton.TextThem = "&Thêm";
            this.cbButton.TextThoat = "Đó&ng";
            this.cbButton.TextWord = "&Ký XML";
            this.cbButton.TextXem = "X&em";
            this.cbButton.TextXoa = "&Xóa";
            this.cbButton.ButtonEvtThoat_click += new System.EventHandler(this.cbButton_ButtonEvtThoat_click);
            this.cbButton.ButtonEvtExcel_click += new System.EventHandler(this.cbButton_ButtonEvtExcel_click);
            this.cbButton.ButtonEvtLap_click += new System.EventHandler(this.cbButton_ButtonEvtLap_click);
            this.cbButton.ButtonEvtBoqua_click += new System.EventHandler(this.cbButton_ButtonEvtBoqua_click);
            this.cbButton.ButtonEvtLuu_click += new System.EventHandler(this.cbButton_ButtonEvtLuu_click);
            this.cbButton.ButtonEvtSua_click += new System.EventHandler(this.cbButton_ButtonEvtSua_click);
            // 
            // FrmDmDiaPhuong4750
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1041, 518);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.uiGroupBox1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmDmDiaPhuong4750";
            this.Text = "Danh mục địa phương theo 4750";
            this.Load += new System.EventHandler(this.FrmDmDiaPhuong4750_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDmDiaPhuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Abbreviation for a province name: strip one leading administrative prefix, split into
        /// words and join each word's upper-cased first character, so "Tỉnh Bắc Ninh" becomes "Bắc
        /// Ninh" and then BN. No diacritics are removed here, so an accented first letter stays
        /// accented.
        /// </summary>
        internal static string GetProvinceInitials(string provinceName)
        {
            var province = new ProvinceArgs() { provinceName = provinceName };
            if (string.IsNullOrWhiteSpace(province.provinceName)) return string.Empty;
            var pre = RemoveProvincePrefix(ref province);
            var split = SplitNameWords(pre);
            return string.Join("", split.Where(w => !string.IsNullOrWhiteSpace(w)).Select(w => char.ToUpper(w[0])));
        }

        static string RemoveProvincePrefix(ref ProvinceArgs province)
        {
            // Checked in this order, case-insensitively, and only the first matching prefix is
            // removed.
            string[] unwantedPrefixes = { "Tỉnh", "Tp", "Tp.", "Thành phố", "TP", "TP." };

            string cleanedProvince = province.provinceName.Trim();
            foreach (var prefix in unwantedPrefixes)
            {
                if (cleanedProvince.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    cleanedProvince = cleanedProvince.Substring(prefix.Length).Trim();
                    break;
                }
            }

            return cleanedProvince;
        }


        internal static string[] SplitNameWords(string text)
        {
            // Splits on runs of whitespace and on hyphens, dropping empty pieces, so "Bà Rịa -
            // Vũng Tàu" yields four words.
            return Regex.Split(text, @"\s+|-").Where(w => !string.IsNullOrWhiteSpace(w)).ToArray();
        }

        /// <summary>
        /// Appends one PostgreSQL statement per row of state.tableValid: an UPDATE of the row whose
        /// id matches, then an INSERT of the same values only when that UPDATE returned nothing.
        /// Text goes in as literals with single quotes doubled, and columns a mode does not read
        /// stay empty strings.
        /// </summary>
        static void AppendToBuilderAvailableIn4750(ref ImportState state)
        {
            foreach (DataRow row in state.tableValid.Rows)
            {
                string maXa = "";
                string tenXa = "";
                string tenTiengAnh = "";
                string capCap = "";
                string maHuyen = "";
                string tenHuyen = "";
                string maTinh = "";
                string tenTinh = "";
                string maID = "";
                string vietTat = "";
                int loai = 0; // 0 la 4750, 1 la 2 cap

                if (state.is2Cap)
                {
                    maXa = row["maxa"].ToString().Replace("'", "''");
                    tenTinh = row["tentinh"].ToString().Replace("'", "''");
                    tenXa = row["tenxa"].ToString().Replace("'", "''");
                    // Two-level id is maxa, a hyphen and the 0 to 999 hash of the escaped province
                    // name, so maxa 00004 with province "AB" gives 00004-81.
                    maID = $"{maXa}-{ComputeCodeHash(tenTinh)}";
                    vietTat = FrmDmDiaPhuong4750.GetProvinceInitials(tenTinh) + GetInitials(tenXa);
                    if (state.tableValid.ContainsColumn("matinh")) maTinh = row["matinh"].ToString().Replace("'", "''");
                    loai = (int)dmxa4750_loai.Theo2Cap;
                }
                else
                {
                    maXa = row["Mã PX"].ToString().Replace("'", "''");
                    tenXa = row["Phường Xã"].ToString().Replace("'", "''");
                    tenTiengAnh = row["Tên Tiếng Anh"].ToString().Replace("'", "''");
                    capCap = row["Cấp"].ToString().Replace("'", "''");
                    maHuyen = row["Mã QH"].ToString().Replace("'", "''");
                    tenHuyen = row["Quận Huyện"].ToString().Replace("'", "''");
                    maTinh = row["Mã TP"].ToString().Replace("'", "''");
                    tenTinh = row["Tỉnh Thành Phố"].ToString().Replace("'", "''");

                    // The 4750 id concatenates the three codes (01, 001 and 00001 give
                    // 0100100001); vietTat joins province, district and commune initials, so Thành
                    // phố Hà Nội, Quận Ba Đình, Phường Phúc Xá give HNBDPX.
                    maID = maTinh + maHuyen + maXa;
                    vietTat = GetInitials(tenTinh) + GetInitials(tenHuyen) + GetInitials(tenXa);
                    loai = (int)dmxa4750_loai.Theo4750;
                }


                // The UPDATE does not set loai, so an existing row keeps its loai and only newly
                // inserted rows get this import's value.
                state.sqlBuilder.AppendLine($@"
                                                WITH upsert AS (
                                                  UPDATE current.dmxa4750 
                                                  SET 
                                                    maxa = excluded.maxa,
                                                    tenxa = excluded.tenxa,
                                                    tentienganh = excluded.tentienganh,
                                                    cap = excluded.cap,
                                                    mahuyen = excluded.mahuyen,
                                                    tenhuyen = excluded.tenhuyen,
                                                    matinh = excluded.matinh,
                                                    tentinh = excluded.tentinh,
                                                    viettat = excluded.viettat
                                                  FROM (VALUES 
                                                    ('{maID}', '{maXa}', '{tenXa}', '{tenTiengAnh}', '{capCap}', '{maHuyen}', '{tenHuyen}', '{maTinh}', '{tenTinh}', '{vietTat}', {loai})
                                                  ) AS excluded(id, maxa, tenxa, tentienganh, cap, mahuyen, tenhuyen, matinh, tentinh, viettat, loai)
                                                  WHERE current.dmxa4750.id = excluded.id
                                                  RETURNING current.dmxa4750.*
                                                )
                                                INSERT INTO current.dmxa4750 (id, maxa, tenxa, tentienganh, cap, mahuyen, tenhuyen, matinh, tentinh, viettat, loai)
                                                SELECT id, maxa, tenxa, tentienganh, cap, mahuyen, tenhuyen, matinh, tentinh, viettat, loai
                                                FROM (VALUES 
                                                  ('{maID}', '{maXa}', '{tenXa}', '{tenTiengAnh}', '{capCap}', '{maHuyen}', '{tenHuyen}', '{maTinh}', '{tenTinh}', '{vietTat}',{loai})
                                                ) AS new_values(id, maxa, tenxa, tentienganh, cap, mahuyen, tenhuyen, matinh, tentinh, viettat,loai)
                                                WHERE NOT EXISTS (SELECT 1 FROM upsert WHERE upsert.id = new_values.id);
                                                ");
            }
        }


        /// <summary>
        /// Folds the characters into an int with multiplier 31, wrapping on overflow in the default
        /// unchecked context, and keeps the absolute value modulo 1000, so the result lies in 0 to
        /// 999. For "AB": 65, then 65*31+66 = 2081, giving 81.
        /// </summary>
        internal static int ComputeCodeHash(string text)
        {
            int hash = 0;
            foreach (char c in text)
            {
                hash = hash * 31 + c;
            }
            return Math.Abs(hash) % 1000;
        }

        /// <summary>
        /// Returns the first data row whose cells together contain every required header as a
        /// case-sensitive substring, or null when none does; a header only needs to appear inside
        /// some cell.
        /// </summary>
        internal static DataRow FindFirstRowWithHeaders(DataTable table, string[] requiredHeaders)
        {
            return table.AsEnumerable().FirstOrDefault(row => requiredHeaders.All(header => row.ItemArray.Any(field => field?.ToString().Contains(header) == true)));
        }
        /// <summary>
        /// Scans the sheets in order and keeps the first with a header row matching the caption set
        /// or, failing that, the column-name set; rows below it are copied into a fresh table. The
        /// reader already used each sheet's first row as column names, so such a header is found
        /// only from the second sheet row on.
        /// </summary>
        static void ReadTwoLevelSheet(ref ImportState state, ref HeaderSpec headers)
        {
            // Optional province-code column, looked up in the header row with forceContains; its
            // cells are copied only when a column is found.
            string[] maTinhHeaders = { "Mã tỉnh", "matinh" };
            foreach (DataTable table in state.dataSet.Tables)
            {
                DataRow headerRow = FindFirstRowWithHeadersAlt(table, headers.requiredHeadersCV);

                string[] find_arr = headers.requiredHeadersCV;
                if (headerRow == null)
                {
                    headerRow = FindFirstRowWithHeadersAlt(table, headers.requiredHeadersDB);
                    find_arr = headers.requiredHeadersDB;
                }
                if (headerRow!=null)
                {


                    state.anySheetValid = true;

                    int headerRowIndex = table.Rows.IndexOf(headerRow);
                    DataTable transformedTable = new DataTable();
                    transformedTable.Columns.Add("maxa", typeof(string));
                    transformedTable.Columns.Add("tenxa", typeof(string));
                    transformedTable.Columns.Add("tentinh", typeof(string));

                    var maTinhColumnIndex = -1;

                    foreach (var header in maTinhHeaders)
                    {
                        for (int colIndex = 0; colIndex < headerRow.ItemArray.Length; colIndex++)
                        {
                            if (headerRow.ItemArray[colIndex]?.toVString().forceContains(header) == true)
                            {
                                maTinhColumnIndex = colIndex;
                                break;
                            }
                        }
                        if (maTinhColumnIndex != -1) break;
                    }
                    if (maTinhColumnIndex != -1)
                    {
                        transformedTable.Columns.Add("matinh", typeof(string));
                    }

                    // For each required header in order, the leftmost column containing it; the
                    // header row matched all three with the same test, so this holds three
                    // indexes, read below as maxa, tenxa and tentinh.
                    List<int> SelectedColumns = new List<int>();
                    foreach (var header in find_arr)
                    {
                        for (int colIndex = 0; colIndex < headerRow.ItemArray.Length; colIndex++)
                        {
                            if (headerRow.ItemArray[colIndex]?.ToString().Contains(header) == true)
                            {
                                SelectedColumns.Add(colIndex);
                                break;
                            }
                        }
                    }
                    // Only rows below the header with non-blank text in all three selected columns
                    // are kept, so blank lines and short note rows are skipped.
                    for (int rowIndex = headerRowIndex + 1; rowIndex < table.Rows.Count; rowIndex++)
                    {
                        DataRow row = table.Rows[rowIndex];
                        if (SelectedColumns.All(colIndex => colIndex < row.ItemArray.Length &&
                         !string.IsNullOrWhiteSpace(row.ItemArray[colIndex]?.ToString())))
                        {
                            DataRow transformedRow = transformedTable.NewRow();
                            transformedRow["maxa"] = row.ItemArray[SelectedColumns[0]]?.ToString();
                            transformedRow["tenxa"] = row.ItemArray[SelectedColumns[1]]?.ToString();
                            transformedRow["tentinh"] = row.ItemArray[SelectedColumns[2]]?.ToString();

                            if (maTinhColumnIndex != -1 && maTinhColumnIndex < row.ItemArray.Length)
                            {
                                string matinh = row.ItemArray[maTinhColumnIndex]?.ToString();
                                transformedRow["matinh"] = matinh;
                            }
                            transformedTable.Rows.Add(transformedRow);
                        }
                    }
                    // The new table takes the sheet's name for the confirmation message, and the
                    // loop stops at this first qualifying sheet.
                    state.tableValid = transformedTable;
                    state.tableValid.TableName = table.TableName;
                    break;
                }
            }
        }

        /// <summary>
        /// Applies the same test as FindFirstRowWithHeaders; ReadTwoLevelSheet calls this one.
        /// </summary>
        internal static DataRow FindFirstRowWithHeadersAlt(DataTable table, string[] requiredHeaders)
        {
            return table.AsEnumerable().FirstOrDefault(row => requiredHeaders.All(header => row.ItemArray.Any(field => field?.ToString().Contains(header) == true)));
        }
    }
}
