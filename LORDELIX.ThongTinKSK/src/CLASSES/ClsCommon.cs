/*
 * Groups stateless helpers for a WinForms client that uses Janus grids and Crystal Reports:
 * building report parameters, validating and locking input controls, showing standard warnings and
 * errors through MsgBoxAdv, converting between DataTables, images, bytes and XML text, stripping
 * Vietnamese diacritics, and formatting dates. The class has no fields, so nothing carries over
 * between calls and any instance can be reused. Several methods build on each other. LoadDataGrid
 * with a key sets the primary key that SetPosition needs when khoachinh is true, since that path
 * uses Rows.Find. ToPNG decodes through ConvertByteToImage, ReplaceStringVN maps each character
 * through ReplaceCharVN, and GetXMLDataSet calls GetXMLDataTable for each table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Drawing;
using Janus.Windows.GridEX.EditControls;
using System.Data;
using System.Linq;
using Janus.Windows.GridEX;
using System.Reflection;
using System.IO;
using MessageBoxAdv;

namespace LORDELIX.ThongTinKSK.CLASSES
{
    public class ClsCommon
    {
        public ClsCommon()
        {
        }

        /// <summary>
        /// Each row of para is a pair: column 0 holds the parameter name and column 1 holds its
        /// value. Every pair becomes one Crystal ParameterField with a single discrete current
        /// value. For example, {{"p1", 5}} gives one field named "p1" whose current value is 5. A
        /// null name becomes an empty name, and a zero-row array gives an empty collection.
        /// </summary>
        public ParameterFields GetParameterFields(object[,] para)
        {
            ParameterFields pField = new ParameterFields();

            for (int i = 0; i < para.GetLength(0); i++)
            {
                ParameterField pr = new ParameterField();
                pr.Name = para[i, 0] != null ? para[i, 0].ToString() : "";

                ParameterDiscreteValue pdv = new ParameterDiscreteValue();
                pdv.Value = para[i, 1];
                pr.CurrentValues.Add(pdv);

                pField.Add(pr);
            }

            return pField;
        }

        /// <summary>
        /// Walks the viewer's child controls and matches them by runtime type name, ignoring case.
        /// Inside a "PageView" control it looks for a "TabControl" whose page is titled exactly
        /// "Main Report" (this comparison is case-sensitive). That page is renamed and the method
        /// returns at the first match. If no such page exists, nothing changes.
        /// </summary>
        public void ReplaceReportName(CrystalReportViewer viewer, string newName)
        {
            if (viewer == null)
                throw new ArgumentNullException("viewer");

            foreach (Control c in viewer.Controls)
            {
                if (string.Compare(c.GetType().Name, "PageView",
                    true, CultureInfo.InvariantCulture) == 0)
                {

                    foreach (Control c1 in c.Controls)
                    {
                        if (string.Compare(c1.GetType().Name, "TabControl",
                            true, CultureInfo.InvariantCulture) == 0)
                        {
                            TabControl tc = (TabControl)c1;
                            foreach (TabPage tp in tc.TabPages)
                            {
                                if (string.Compare(tp.Text, "Main Report",
                                    false, CultureInfo.InvariantCulture) == 0)
                                {

                                    tp.Text = newName;
                                    // Returning here stops the search, so only the first matching
                                    // tab page is renamed.
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Columns follow TSource's public properties in reflection order. Each row's values are
        /// read in the same order, so columns and values line up. A Nullable property type gives a
        /// column of its underlying type.
        /// </summary>
        public DataTable ConvertToDataTable<TSource>(IEnumerable<TSource> source)
        {
            PropertyInfo[] props = typeof(TSource).GetProperties();
            DataTable dt = new DataTable();
            dt.Columns.AddRange((from p in props select new DataColumn(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType)).ToArray());
            // The source is enumerated once into a list. Each row's values come from the same
            // props array used for the columns, so every value lands in the column of its own
            // property.
            source.ToList<TSource>().ForEach(i => dt.Rows.Add((from p in props select p.GetValue(i, null)).ToArray()));

            return dt;
        }

        /// <summary>
        /// Returns the text after the last '.', so "report.v2.pdf" gives "pdf". A name with no dot
        /// gives the whole name back, because Split then yields one element. A blank or
        /// whitespace-only name gives "".
        /// </summary>
        public string GetExtensionFile(string filename)
        {
            string ketqua = "";
            if (filename.Trim().Length > 0)
            {
                string[] words = filename.Split('.');
                if (words.GetLength(0) > 0)
                {
                    ketqua = words[words.GetLength(0) - 1];
                }
            }
            return ketqua;
        }



        /// <summary>
        /// Treats text that is empty after trimming as blank. In that case it warns with the given
        /// name, clears any leftover whitespace and moves focus to the control so the user can fill
        /// it in. Returns true when the control was blank.
        /// </summary>
        public bool IsNullText(Control ctrl, string name)
        {
            bool isBlank = false;
            if (ctrl.Text.Trim().Equals(""))
            {
                isBlank = true;
                MsgBoxAdv.Warning(name + " không thể rỗng.");
                ctrl.Text = "";
                ctrl.Focus();
            }
            return isBlank;
        }
        /// <summary>
        /// Each row of objText pairs a Control in column 0 with its display name in column 1. The
        /// loop stops at the first blank control, so only one warning is shown and focus lands on
        /// that control. Later rows are not checked.
        /// </summary>
        public bool IsNullText(object[,] objText)
        {
            Control ctrl;
            string name;
            bool isBlank = false;
            for (int i = 0; i < objText.GetLength(0); i++)
            {
                ctrl = (Control)objText[i, 0];
                name = (string)objText[i, 1];
                if (ctrl.Text.Trim().Equals(""))
                {
                    isBlank = true;
                    MsgBoxAdv.Warning(name + " không thể rỗng.");
                    ctrl.Text = "";
                    ctrl.Focus();
                    break;
                }

            }
            return isBlank;
        }
        public bool IsNullValue(object[,] objText)
        {
            NumericEditBox ctrl;
            string name;
            bool notPositive = false;
            for (int i = 0; i < objText.GetLength(0); i++)
            {
                ctrl = (NumericEditBox)objText[i, 0];
                name = (string)objText[i, 1];
                if (Convert.ToDouble(ctrl.Value) < 0)
                {
                    notPositive = true;
                    MsgBoxAdv.Warning(ToProper(name,false) + " phải lớn hơn không.");
                    ctrl.Focus();
                    break;
                }
                if (Convert.ToDouble(ctrl.Value) == 0)
                {
                    notPositive = true;
                    MsgBoxAdv.Warning("Chưa nhập " + name + ".");
                    ctrl.Focus();
                    break;
                }
            }
            return notPositive;
        }
        /// <summary>
        /// With eachWord true, every word is capitalized using the current thread culture's
        /// title-casing. With eachWord false, only the first character of the whole string is
        /// upper-cased. Both lower-case the rest after trimming.
        /// </summary>
        public string ToProper(string str, bool eachWord)
        {
            // Trimming first means surrounding spaces never affect which character gets
            // capitalized. For example, " hELLO wORLD " with eachWord false becomes "Hello world".
            string result = str.Trim();
            result = result.ToLower();
            if (eachWord == true)
            {
                CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                TextInfo ti = ci.TextInfo;
                result = ti.ToTitleCase(result);
            }
            else
            {
                result = (result.Length > 0) ? result.Substring(0, 1).ToUpper() + result.Substring(1, result.Length - 1).ToLower() : "";
            }
            return result;
        }
        /// <summary>
        /// Returns the user's answer to a confirmation that includes the given name, so callers
        /// delete only when it is true.
        /// </summary>
        public bool Delete(string name)
        {
            return MsgBoxAdv.Confirm("Bạn đồng ý xoá " + name + " này?");

        }
        /// <summary>
        /// Returns true when the user confirms leaving without saving.
        /// </summary>
        public bool CancelSave()
        {
            return MsgBoxAdv.Confirm("Không lưu dữ liệu?");
        }
        public void ErrorGetData(Exception ex)
        {
            MsgBoxAdv.Error("Thông báo", "Lỗi lấy dữ liệu từ Server.", ex);
        }

        public string CleanInput(string strIn)
        {
            // Replace invalid characters with empty strings.
            try
            {
                return System.Text.RegularExpressions.Regex.Replace(strIn,
                      @"[^\w\.@-]",
                                           "", System.Text.RegularExpressions.RegexOptions.None);
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// Picks the message by the exception text. A message that starts with the duplicate-key
        /// prefix gets a friendly warning that this name already exists. Anything else gets the
        /// generic insert or edit error together with the exception.
        /// </summary>
        public void ErrorInsert(string name, Exception ex)
        {
            string msg = ex.Message;
            if (msg.StartsWith("ERROR: 23505: duplicate key value"))
            {
                MsgBoxAdv.Warning(name + " này đã tồn tại.\nVui lòng kiểm tra lại.");
            }
            else
            {
                MsgBoxAdv.Error("Thông báo", "Không thể thêm mới/hiệu chỉnh dữ liệu.", ex);
            }
        }
        public void ErrorUpdate(Exception ex)
        {
            MsgBoxAdv.Error("Thông báo", "Không thể cập nhật dữ liệu.", ex);
        }
        /// <summary>
        /// A message that starts with the text "update or delete on table" is treated as the record
        /// still being referenced elsewhere. When add is empty the warning only says the item is in
        /// use; otherwise it also says what it is used by. Every other failure shows the generic
        /// delete error. add must not be null, since Equals is called on it.
        /// </summary>
        public void ErrorDelete(string name, string add, Exception ex)
        {
            string msg = ex.Message;
            if (msg.StartsWith("ERROR: 23503: update or delete on table"))
            {
                if (add.Equals(""))
                {
                    MsgBoxAdv.Warning(name + " đã được sử dụng.\nVui lòng kiểm tra lại.");
                }
                else
                {
                    MsgBoxAdv.Warning(name + " đã được sử dụng cho " + add + ".\nVui lòng kiểm tra lại.");
                }
            }
            else
            {
                MsgBoxAdv.Error("Thông báo", "Không thể xoá dữ liệu.", ex);
            }
        }

        /// <summary>
        /// Always turns off the grid's built-in error display. Only the "You can't go to the
        /// specified record" message is replaced by this app's own warning, so every other grid
        /// error of this kind is silently dropped.
        /// </summary>
        public void ErrorGridNumberRecord(Janus.Windows.GridEX.ErrorEventArgs e)
        {
            e.DisplayErrorMessage = false;
            string msg = e.ErrorMessage;
            if (msg.StartsWith("You can't go to the specified record"))
            {
                MsgBoxAdv.Warning("Anh/Chị nhập sai số dòng.");

            }
        }
        /// <summary>
        /// Enables all the given controls when the grid has at least one row and disables them when
        /// it has none. This keeps actions that need a selected row from being used on an empty
        /// grid.
        /// </summary>
        public void SetEnableControl(GridEX grid, params Control[] ctrl)
        {
            if (grid.RowCount == 0)
            {
                foreach (Control c in ctrl)
                {
                    c.Enabled = false;
                }
            }
            else
            {
                foreach (Control c in ctrl)
                {
                    c.Enabled = true;
                }
            }
        }

        

        /// <summary>
        /// With editable false, ReadOnly is set with the Control background so the field looks
        /// locked; true restores Window. The other SetReadOnly overloads follow the same rule.
        /// </summary>
        public void SetReadOnlyTextBox(System.Windows.Forms.TextBox[] arrTXT, bool editable)
        {

            foreach (System.Windows.Forms.TextBox ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }
        public void SetReadOnlyEditBox(EditBox[] arrTXT, bool editable)
        {

            foreach (EditBox ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }
        public void SetReadOnlyUIComboBox(Janus.Windows.EditControls.UIComboBox[] arrTXT, bool editable)
        {

            foreach (Janus.Windows.EditControls.UIComboBox ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }
        public void SetReadOnlyCalendarCombo(Janus.Windows.CalendarCombo.CalendarCombo[] arrTXT, bool editable)
        {

            foreach (Janus.Windows.CalendarCombo.CalendarCombo ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }
        public void SetReadOnlyMultiColumnCombo(MultiColumnCombo[] arrTXT, bool editable)
        {

            foreach (MultiColumnCombo ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }
        public void SetReadOnlyRichTextBox(ExtendedRichTextBox.RichTextBoxPrintCtrl[] arrTXT, bool editable)
        {

            foreach (ExtendedRichTextBox.RichTextBoxPrintCtrl ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }
        public void SetReadOnlyNumericEditBox(NumericEditBox[] arrTXT, bool editable)
        {

            foreach (NumericEditBox ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        public void SetReadOnlyIntegerUpDown(IntegerUpDown[] arrTXT, bool editable)
        {

            foreach (IntegerUpDown ctrl in arrTXT)
            {
                ctrl.ReadOnly = !editable;
                if (editable == false)
                {
                    ctrl.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                    ctrl.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Sets the same Enabled state on every control in the array.
        /// </summary>
        public void SetEnableControl(Control[] ctrl, bool enabled)
        {

            foreach (Control c in ctrl)
            {
                c.Enabled = enabled;
            }
        }
        /// <summary>
        /// Clears each control's data bindings before blanking its text, so the blank text is no
        /// longer tied to the bound data.
        /// </summary>
        public void SetNullTextField(params Control[] ctrl)
        {
            foreach (Control c in ctrl)
            {
                c.DataBindings.Clear();
                c.Text = "";
            }
        }

        /// <summary>
        /// Clears the controls only when the grid has no records left, for example after the last
        /// row is deleted. Otherwise the bound values stay in place.
        /// </summary>
        public void SetNullTextField(GridEX grid, Control[] ctrl)
        {
            if (grid.RecordCount == 0)
            {
                foreach (Control c in ctrl)
                {
                    c.DataBindings.Clear();
                    c.Text = "";
                }
            }
        }
        /// <summary>
        /// Maps one Vietnamese vowel with a diacritic, or the letter Đ or đ, to its plain ASCII
        /// letter while keeping its case, so 'Ầ' gives "A" and 'ử' gives "u". Each array lists one
        /// base vowel with its marked forms. Plain ASCII letters are in no array, so they and every
        /// other unmapped character give "". ReplaceStringVN relies on that empty result.
        /// </summary>
        public string ReplaceCharVN(char strVN)
        {
            char[] arrCharA ={'â','ầ','ẩ','ậ','ấ','ẫ',
                             'ă','ằ','ẳ','ặ','ắ','ẵ',
                             'à','ả','ạ','á','ã' };
            char[] arrCharE ={'ê','ề','ể','ệ','ế','ễ',
                             'è','ẻ','ẹ','é','ẽ' };
            char[] arrCharI ={'ì','ỉ','ị','í','ĩ' };
            char[] arrCharO ={'ô','ồ','ổ','ộ','ố','ỗ',
                         'ơ','ờ','ở','ợ','ớ','ỡ',
                         'ò','ỏ','ọ','ó','õ' };
            char[] arrCharU ={'ư','ừ','ử','ự','ứ','ữ',
                             'ù','ủ','ụ','ú','ũ' };
            char[] arrCharY ={'ỳ','ỷ','ỵ','ý','ỹ' };


            char[] arrCharBC ={'Â','Ầ','Ẩ','Ậ','Ấ','Ẫ',
                             'Ă','Ằ','Ẳ','Ặ','Ắ','Ẵ',
                             'À','Ả','Ạ','Á','Ã' };
            char[] arrCharBD ={'Ê','Ề','Ể','Ệ','Ế','Ễ',
                             'È','Ẻ','Ẹ','É','Ẽ' };
            char[] arrCharBE ={'Ì','Ỉ','Ị','Í','Ĩ' };
            char[] arrCharBI ={'Ô','Ồ','Ổ','Ộ','Ố','Ỗ',
                         'Ơ','Ờ','Ở','Ợ','Ớ','Ỡ',
                         'Ò','Ỏ','Ọ','Ó','Õ' };
            char[] arrCharBO ={'Ư','Ừ','Ử','Ự','Ứ','Ữ',
                             'Ù','Ủ','Ụ','Ú','Ũ' };
            char[] arrCharBF ={'Ỳ','Ỷ','Ỵ','Ý','Ỹ' };


            // The checks form a single if/else chain, so the first array that contains the
            // character decides the result. No character is in two arrays, so the order does not
            // change any result.
            String result = "";
            if (Array.IndexOf(arrCharBO, strVN) != -1)
            {
                result = "U";
            }
            else
                if (Array.IndexOf(arrCharBC, strVN) != -1)
                {
                    result = "A";
                }
                else
                    if (Array.IndexOf(arrCharBD, strVN) != -1)
                    {
                        result = "E";
                    }
                    else
                        if (Array.IndexOf(arrCharBI, strVN) != -1)
                        {
                            result = "O";
                        }
                        else
                            if (Array.IndexOf(arrCharBE, strVN) != -1)
                            {
                                result = "I";
                            }
                            else

                                if (Array.IndexOf(arrCharBF, strVN) != -1)
                                {
                                    result = "Y";
                                }
                                else

                                    if (strVN.Equals('Đ'))
                                    {
                                        result = "D";
                                    }
                                    else
                                        if (Array.IndexOf(arrCharU, strVN) != -1)
                                        {
                                            result = "u";
                                        }
                                        else
                                            if (Array.IndexOf(arrCharA, strVN) != -1)
                                            {
                                                result = "a";
                                            }
                                            else
                                                if (strVN.Equals('đ'))
                                                {
                                                    result = "d";

                                                }
                                                else
                                                    if (Array.IndexOf(arrCharE, strVN) != -1)
                                                    {
                                                        result = "e";

                                                    }
                                                    else
                                                        if (Array.IndexOf(arrCharO, strVN) != -1)
                                                        {
                                                            result = "o";

                                                        }
                                                        else
                                                            if (Array.IndexOf(arrCharI, strVN) != -1)
                                                            {
                                                                result = "i";

                                                            }
                                                            else
                                                                if (Array.IndexOf(arrCharY, strVN) != -1)
                                                                {
                                                                    result = "y";
                                                                }
            return result;
        }
        /// <summary>
        /// Builds an ASCII-only copy of the string. Mapped Vietnamese letters are replaced with
        /// their base letter. Unmapped characters are kept only if their code is printable ASCII
        /// (32 to 126); anything else is dropped. For example, "Đà Nẵng" becomes "Da Nang": the
        /// space and the plain letters pass through the ASCII check. A null argument throws when
        /// its Length is read.
        /// </summary>
        public string ReplaceStringVN(string strVN)
        {
            string result = "";
            for (int i = 0; i < strVN.Length; i++)
            {
                char c = strVN[i];

                // An empty result from ReplaceCharVN means the character has no mapping, so only
                // then does the ASCII range test decide whether it is kept.
                if (ReplaceCharVN(c).Equals(""))
                {
                    int ascii = (int)c;
                    if (ascii >= 32 && ascii <= 126)
                        result = result + c.ToString();
                }
                else
                    result = result + ReplaceCharVN(c);
            }
            return result;
        }


        /// <summary>
        /// Starts from the code of the character '1' (49), adds every byte of the four arrays in
        /// order, keeps the sum modulo 256 and formats it as uppercase hex with no padding. For
        /// example, bH = {2} with the other arrays empty gives 51, which is "33". A sum of 10 would
        /// give "A", a single character.
        /// </summary>
        private String CalculateChecksum(Byte[] bH, Byte[] bP, Byte[] bO, Byte[] bL)
        {
            int checksum = Convert.ToByte('1');
            String sChecksum;

            //Loop 1
            foreach (byte b in bH)
                checksum += b;

            //Loop 2
            foreach (byte b in bP)
                checksum += b;

            //Loop 3
            foreach (byte b in bO)
                checksum += b;

            //Loop 4
            foreach (byte b in bL)
                checksum += b;

            checksum = checksum % 256;
            sChecksum = checksum.ToString("X");

            return sChecksum;
        }

        /// <summary>
        /// Appends source to the end of destination. The ref array is resized, so the caller's
        /// variable ends up pointing at the longer array. For example, destination {1, 2} with
        /// source {3} becomes {1, 2, 3}.
        /// </summary>
        public void CopyByte(byte[] source, ref byte[] destination)
        {
            int destinationLength = destination.Length;
            Array.Resize<byte>(ref destination, destinationLength + source.Length);
            Array.Copy(source, 0, destination, destinationLength, source.Length);
        }
        /// <summary>
        /// Returns a new array without the zero bytes and keeps the order of the others, so {0, 5,
        /// 0, 7} gives {5, 7}. An all-zero or empty input gives an empty array. Each kept byte is
        /// appended one at a time through CopyByte.
        /// </summary>
        public byte[] RemoveBlank(byte[] arr)
        {
            byte[] kq = new byte[0];
            for (int i = 0; i < arr.GetLength(0); i++)
            {
                if (!arr[i].Equals(byte.Parse("0")))
                {
                    byte[] sArr = new byte[1];
                    sArr.SetValue(arr[i], 0);
                    CopyByte(sArr, ref kq);
                }
            }
            return kq;
        }



        /// <summary>
        /// Wraps an image's bytes in a one-row, one-column DataTable named "chuky" with a byte[]
        /// column "img". A null pImage is stored as the row's value.
        /// </summary>
        public System.Data.DataTable ImageChuKy(byte[] pImage)
        {
            DataTable pChuKy = new DataTable();
            pChuKy.TableName = "chuky";
            pChuKy.Columns.Add("img", Type.GetType("System.Byte[]"));
            DataRow row = pChuKy.NewRow();
            row[0] = pImage;
            pChuKy.Rows.Add(row);
            return pChuKy;
        }
        /// <summary>
        /// Asks the FTP server for a name-only directory listing and returns one entry per line, in
        /// the order the server sent them. An empty listing gives an array holding one empty
        /// string, because the empty result is still split. On any failure it shows the error,
        /// closes whatever was opened and returns null, so callers must check for null.
        /// </summary>
        public string[] GetFileListFTP(string url, string username, string password)
        {
            StringBuilder result = new StringBuilder();
            System.Net.WebResponse response = null;
            StreamReader reader = null;
            try
            {
                System.Net.FtpWebRequest reqFTP;
                reqFTP = (System.Net.FtpWebRequest)System.Net.FtpWebRequest.Create(url);
                reqFTP.UseBinary = true;
                reqFTP.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
                reqFTP.Credentials = new System.Net.NetworkCredential(username, password);
                reqFTP.KeepAlive = false;
                // The reader and response are closed on both the success and the failure path.
                response = reqFTP.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                string line = reader.ReadLine();
                while (line != null)
                {
                    result.Append(line);
                    result.Append("\n");
                    line = reader.ReadLine();
                }
                // to remove the trailing '\n'
                if (result.ToString().LastIndexOf('\n') >= 0)
                {
                    result.Remove(result.ToString().LastIndexOf('\n'), 1);
                }
                reader.Close();
                response.Close();
                return result.ToString().Split('\n');
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Không thể lấy danh sách tập tin từ " + url, ex);
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
                return null;
            }
        }
        /// <summary>
        /// Decodes the bytes with ConvertByteToImage and re-encodes the image as PNG, whatever its
        /// original format. pImage1 must not be null, since a null image from ConvertByteToImage
        /// cannot be saved.
        /// </summary>
        public byte[] ToPNG(byte[] pImage1)
        {
            byte[] pImage = null;
            MemoryStream ms = new MemoryStream();
            Image img = ConvertByteToImage(pImage1);
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            img.Dispose();
            pImage = ms.ToArray();
            ms.Dispose();
            return pImage;
        }
        /// <summary>
        /// Same as the one-argument ImageChuKy, but the caller chooses the table name and the
        /// byte[] column name.
        /// </summary>
        public System.Data.DataTable ImageChuKy(byte[] pImage, string tablename, string col)
        {
            DataTable pChuKy = new DataTable();
            pChuKy.TableName = tablename;
            pChuKy.Columns.Add(col, Type.GetType("System.Byte[]"));
            DataRow row = pChuKy.NewRow();
            row[0] = pImage;
            pChuKy.Rows.Add(row);
            return pChuKy;
        }
        /// <summary>
        /// Looks up a setting row in dt by the tents and module columns and returns the first
        /// match's giatri column as text. When there is no match it returns "---". The module
        /// number is compared as quoted text in the filter expression.
        /// </summary>
        public string GetSystem(DataTable dt, string tents, int module)
        {
            string ketqua = "---";
            DataRow[] arrDR = dt.Select("tents='" + tents + "' AND module='" + module + "'");
            if (arrDR.GetLength(0) > 0)
            {
                ketqua = arrDR[0]["giatri"].ToString();
            }
            return ketqua;
        }
        /// <summary>
        /// Returns one part of the date as text, chosen by loai after trimming and upper-casing, so
        /// " h " works like "H". H, M, DD and MM are zero-padded to two digits (hour 7 gives "07").
        /// YY gives the full year unpadded. Any other code gives "".
        /// </summary>
        public string GetNgayKCB(DateTime ngaykcb, string loai)
        {
            string ketqua = "";
            switch (loai.Trim().ToUpper())
            {
                case "H":
                    ketqua = ngaykcb.Hour.ToString() + "";
                    ketqua = ketqua.PadLeft(2, '0');
                    break;
                case "M":
                    ketqua = ngaykcb.Minute.ToString() + "";
                    ketqua = ketqua.PadLeft(2, '0');
                    break;
                case "DD":
                    ketqua = ngaykcb.Day.ToString() + "";
                    ketqua = ketqua.PadLeft(2, '0');
                    break;
                case "MM":
                    ketqua = ngaykcb.Month.ToString() + "";
                    ketqua = ketqua.PadLeft(2, '0');
                    break;
                case "YY":
                    ketqua = ngaykcb.Year.ToString() + "";
                    break;
            }
            return ketqua;
        }
        /// <summary>
        /// Returns false and warns when the start date is after the end date. Equal dates pass.
        /// </summary>
        public bool KiemTraNgay(DateTime tungay, DateTime denngay)
        {
            if (tungay > denngay)
            {
                MsgBoxAdv.Warning("Ngày bắt đầu không được lớn hơn ngày kết thúc");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Formats the date by the type code, with day, month, hour, minute and second zero-padded
        /// to two digits. 0 gives dd/MM/yyyy, 1 gives dd-MM-yyyy, 2 and 3 give Vietnamese wording
        /// (3 puts the time first), 4 gives ddMMyyyy, 5 gives ddMMyyyy_HHmmss, 6 gives HH:mm:ss
        /// dd/MM/yyyy and 7 gives dd/MM/yyyy HH:mm:ss. Any other code gives "".
        /// </summary>
        public string ConvertDateToString(DateTime date, int type)
        {
            string result = "";
            switch (type)
            {
                case 0:
                    result = date.Day.ToString().PadLeft(2, '0');
                    result = result + "/" + date.Month.ToString().PadLeft(2, '0');
                    result = result + "/" + date.Year.ToString();
                    break;
                case 1:
                    result = date.Day.ToString().PadLeft(2, '0');
                    result = result + "-" + date.Month.ToString().PadLeft(2, '0');
                    result = result + "-" + date.Year.ToString();
                    break;
                case 2:
                    result = "ngày " + date.Day.ToString().PadLeft(2, '0');
                    result = result + " tháng " + date.Month.ToString().PadLeft(2, '0');
                    result = result + " năm " + date.Year.ToString();
                    break;
                case 3:
                    result = date.Hour.ToString().PadLeft(2, '0');
                    result = result + " giờ " + date.Minute.ToString().PadLeft(2, '0');
                    result = result + ", ngày " + date.Day.ToString().PadLeft(2, '0');
                    result = result + " tháng " + date.Month.ToString().PadLeft(2, '0');
                    result = result + " năm " + date.Year.ToString();
                    break;
                case 4:
                    result = date.Day.ToString().PadLeft(2, '0');
                    result = result + date.Month.ToString().PadLeft(2, '0');
                    result = result + date.Year.ToString();
                    break;
                case 5:
                    result = date.Day.ToString().PadLeft(2, '0');
                    result = result + date.Month.ToString().PadLeft(2, '0');
                    result = result + date.Year.ToString();
                    result = result + "_" + date.Hour.ToString().PadLeft(2, '0');
                    result = result + date.Minute.ToString().PadLeft(2, '0');
                    result = result + date.Second.ToString().PadLeft(2, '0');
                    break;
                case 6:
                    result = result + date.Hour.ToString().PadLeft(2, '0') + ":";
                    result = result + date.Minute.ToString().PadLeft(2, '0') + ":";
                    result = result + date.Second.ToString().PadLeft(2, '0') + " ";
                    result = result + date.Day.ToString().PadLeft(2, '0') + "/";
                    result = result + date.Month.ToString().PadLeft(2, '0') + "/";
                    result = result + date.Year.ToString();
                    break;
                case 7:
                    result = date.Day.ToString().PadLeft(2, '0') + "/";
                    result = result + date.Month.ToString().PadLeft(2, '0') + "/";
                    result = result + date.Year.ToString();
                    result = result + " " + date.Hour.ToString().PadLeft(2, '0') + ":";
                    result = result + date.Minute.ToString().PadLeft(2, '0') + ":";
                    result = result + date.Second.ToString().PadLeft(2, '0');
                    break;
                case 8:
                    // The month is already a string, so + joins the year text and the other parts
                    // instead of adding numbers. The result is yyyyMMddHHmm with no separators.
                    result = date.Year+ date.Month.ToString("00") + date.Day.ToString("00") + date.Hour.ToString("00") + date.Minute.ToString("00");
                    break;

            }
            return result;
        }
        /// <summary>
        /// Builds a two-column string table, loai and diengiai, from an array whose rows are code
        /// and description pairs. Each array row becomes one DataRow in the same order.
        /// </summary>
        public DataTable CreateDataTable(object[,] type)
        {
            DataTable dt = new DataTable();
            DataColumn dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "loai";
            dt.Columns.Add(dtCol);
            dtCol = new DataColumn();
            dtCol.DataType = Type.GetType("System.String");
            dtCol.ColumnName = "diengiai";
            dt.Columns.Add(dtCol);
            DataRow dr;
            for (int i = 0; i < type.GetLength(0); i++)
            {
                dr = dt.NewRow();
                dr["loai"] = type[i, 0];
                dr["diengiai"] = type[i, 1];
                dt.Rows.Add(dr);
            }
            return dt;
        }
       public void ExportExcel(DataTable pData, int pRow, string nameSheet)
        {
            
       }
       public void ExportExcel(DataTable pData)
       {
           
       }
       /// <summary>
       /// Gives selected rows a light background with black text, while the focused cell uses the
       /// system highlight colors so it stands out from the rest of the selection.
       /// </summary>
       public void SetColorSelectedRowGrid(GridEX dgData)
       {
           dgData.SelectedFormatStyle.BackColor = Color.AliceBlue;
           dgData.SelectedFormatStyle.ForeColor = Color.Black;
           dgData.FocusCellFormatStyle.BackColor = SystemColors.Highlight;
           dgData.FocusCellFormatStyle.ForeColor = SystemColors.Window;
       }

       /// <summary>
       /// Makes the column named by pkey's text the table's single primary key. Rows.Find in
       /// SetPosition depends on this key.
       /// </summary>
       public void SetPrimaryKey(DataTable dt, object pkey)
       {
           DataColumn[] colPK = new DataColumn[1];
           colPK[0] = dt.Columns[pkey!=null?pkey.ToString():""];
           dt.PrimaryKey = colPK;
       }
       /// <summary>
       /// Builds a composite primary key from the named columns, in the order given.
       /// </summary>
       public void SetPrimaryKey(DataTable dt, object[] pkey)
       {
           DataColumn[] colPK = new DataColumn[pkey.Length];
           for (int i = 0; i < pkey.Length; i++)
               colPK[i] = dt.Columns[pkey[i] != null ? pkey[i].ToString() : ""];
           dt.PrimaryKey = colPK;
       }
       /// <summary>
       /// Returns the first entry that repeats an earlier one, or "" when there are none. For
       /// example, {"a", "b", "", "a"} gives "a". Null and blank entries are skipped. Matching is
       /// exact: case-sensitive, with surrounding spaces counted.
       /// </summary>
       public string HasDuplicates(string[] arrayList)
        {
            string ketqua = "";
            List<string> lstUnicus = new List<string>();
            foreach (string str in arrayList)
            {
                string entry = str ?? "";
                if (!entry.Trim().Equals(""))
                {
                    if (lstUnicus.Contains(entry))
                    {
                        ketqua = entry;
                        break;
                    }
                    lstUnicus.Add(entry);
                }
            }
            return ketqua;
        }
        /// <summary>
        /// Binds the grid to the table, using the table's name as the data member.
        /// </summary>
        public void LoadDataGrid(GridEX grid, DataTable dt)
        {
            grid.DataSource = dt;
            grid.DataMember = dt.TableName;
        }

        /// <summary>
        /// Binds the grid and then sets a primary key on the table, so later SetPosition calls with
        /// khoachinh true can use Rows.Find.
        /// </summary>
        public void LoadDataGrid(GridEX grid, DataTable dt, object pkey)
        {
            grid.DataSource = dt;
            grid.DataMember = dt.TableName;
            this.SetPrimaryKey(dt, pkey);
        }

        public void LoadDataGrid(GridEX grid, DataTable dt, object[] pkey)
        {
            grid.DataSource = dt;
            grid.DataMember = dt.TableName;
            this.SetPrimaryKey(dt, pkey);
        }
        /// <summary>
        /// Binds the combo to dt. valMember names the column that supplies each item's value, and
        /// dispMember names the column whose text is shown.
        /// </summary>
        public void LoadDataCombo(MultiColumnCombo cbo, DataTable dt, string valMember, string dispMember)
        {
            cbo.DataSource = dt;
            cbo.ValueMember = valMember;
            cbo.DisplayMember = dispMember;
        }
        /// <summary>
        /// Reads the single character just before the first '.' as a digit, so "anh3.jpg" gives 3.
        /// A non-digit there, as in "a.jpg", fails to convert and leaves 0. A name with no dot, or
        /// a dot at position 0, also gives 0.
        /// </summary>
        public int GetOrderImage(string fileImage)
        {
            int ketqua = 0;
            if (!fileImage.Trim().Equals(""))
            {
                int vt = fileImage.IndexOf('.');
                if (vt > 0)
                {
                    string tmp = fileImage.Substring(vt - 1, 1);
                    try
                    {
                        ketqua = Convert.ToInt32("0" + tmp);
                    }
                    catch
                    {
                    }
                }
            }
            return ketqua;
        }
        /// <summary>
        /// Returns the text after the last backslash, so "C:\img\a.png" gives "a.png". It returns
        /// "" when there is no backslash or the only one is the first character.
        /// </summary>
        public string GetFileName(string pathFileName)
        {
            string result = "";
            if (pathFileName.LastIndexOf('\\') > 0)
            {
                try
                {
                    result = pathFileName.Substring(pathFileName.LastIndexOf('\\') + 1);
                }
                catch
                {
                }

            }
            return result;
        }
        /// <summary>
        /// Moves the form's binding position for dt to the first row whose name column matches
        /// value. When loai is 0 the value is quoted as text, with single quotes doubled. Otherwise
        /// it is placed in the filter unquoted, as for a number. An empty table or a missing match
        /// leaves the position unchanged.
        /// </summary>
        public void SetPosition(Form frm, string name, object value, DataTable dt, int loai)
        {
            if (dt.Rows.Count > 0)
            {
                if (loai == 0)
                {
                    DataRow[] dr = dt.Select(name + " ='" + value.ToString().Replace("'", "''") + "'");
                    if (dr.GetLength(0) > 0)
                    {
                        frm.BindingContext[dt].Position = dt.Rows.IndexOf(dr[0]);
                    }
                }
                else
                {
                    DataRow[] dr = dt.Select(name + " = " + value);
                    if (dr.GetLength(0) > 0)
                    {
                        frm.BindingContext[dt].Position = dt.Rows.IndexOf(dr[0]);
                    }
                }
            }
        }
        /// <summary>
        /// When khoachinh is true the value is looked up with Rows.Find, which needs a primary key
        /// on dt, such as one set by LoadDataGrid or SetPrimaryKey. Otherwise the name column is
        /// filtered as text. Either way, the first matching row becomes the current position.
        /// </summary>
        public void SetPosition(Form frm, string name, string value, DataTable dt, bool khoachinh)
        {
            if (khoachinh)
            {
                DataRow dr = dt.Rows.Find(value);
                if(dr!=null)
                {
                    frm.BindingContext[dt].Position = dt.Rows.IndexOf(dr);
                }
            }
                
            else
            {
                DataRow[] dr = dt.Select(name + " ='" + value.Replace("'", "''") + "'");
                if (dr.GetLength(0) > 0)
                {
                    frm.BindingContext[dt].Position = dt.Rows.IndexOf(dr[0]);
                }
            }
        }
        /// <summary>
        /// Same lookup as the overload above, but the position is set to the found row's index plus
        /// step. This is used to land a fixed number of rows away from the match.
        /// </summary>
        public void SetPosition(Form frm, string name, string value, DataTable dt, bool khoachinh,int step)
        {
            if (khoachinh)
            {
                DataRow dr = dt.Rows.Find(value);
                if (dr != null)
                {
                    frm.BindingContext[dt].Position = dt.Rows.IndexOf(dr)+step;
                }
            }

            
            else
            {
                DataRow[] dr = dt.Select(name + " ='" + value.Replace("'", "''") + "'");
                if (dr.GetLength(0) > 0)
                {
                    frm.BindingContext[dt].Position = dt.Rows.IndexOf(dr[0]) + step ;
                }
            }
        }
        /// <summary>
        /// Returns the index of the first row whose name column matches, quoted as text when loai
        /// is 0 and unquoted otherwise. It returns 0 both when the first row matches and when
        /// nothing matches, so 0 alone does not mean a row was found.
        /// </summary>
        public int GetPosition(string name, object value, DataTable dt, int loai)
        {
            int re = 0;
            if (loai == 0)
            {
                DataRow[] dr = dt.Select(name + " = '" + value.ToString().Replace("'", "''") + "'");
                if (dr.GetLength(0) > 0)
                {
                    re = dt.Rows.IndexOf(dr[0]);
                }
            }
            else
            {
                DataRow[] dr = dt.Select(name + " = " + value);
                if (dr.GetLength(0) > 0)
                {
                    re = dt.Rows.IndexOf(dr[0]);
                }
            }
            return re;
        }
        /// <summary>
        /// Bolds the button at the same 8.25 point size that SetFontWhenLeave restores, so hovering
        /// changes only the weight.
        /// </summary>
        public void SetFontWhenEnter(Janus.Windows.EditControls.UIButton btn)
        {
            btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
        public void SetFontWhenLeave(Janus.Windows.EditControls.UIButton btn)
        {
            btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
        /// <summary>
        /// Encodes the image as BMP bytes. A null image gives null.
        /// </summary>
        public byte[] ConvertImageToByte(System.Drawing.Image img)
        {
            byte[] ketqua = null;
            if (img != null)
            {
                MemoryStream ms = new MemoryStream();
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                ketqua = ms.GetBuffer();
                ms.Close();
            }
            return ketqua;
        }
        /// <summary>
        /// Decodes image bytes of any format GDI+ supports. The stream is not closed here, because
        /// an image made by Image.FromStream needs its stream for as long as the image is used.
        /// Null data gives null.
        /// </summary>
        public System.Drawing.Image ConvertByteToImage(byte[] data)
        {
            Image ketqua = null;
            if (data != null)
            {
                MemoryStream ms = new MemoryStream(data);
                ketqua = Image.FromStream(ms);
            }
            return ketqua;
        }
        /// <summary>
        /// Advances a clock kept by the caller in the three ref values by one second, carrying
        /// seconds into minutes and minutes into hours and wrapping hour 24 to 0. For example,
        /// 23:59:59 becomes 0:0:0 and returns "00 : 00 : 00". The caller must keep the same three
        /// variables between calls for the clock to run.
        /// </summary>
        public string GetTimeServer(ref int hour, ref int min, ref int sec)
        {
            string ketqua = "";
            sec = sec + 1;
            if (sec == 60)
            {
                sec = 0;
                min = min + 1;
                if (min == 60)
                {
                    min = 0;
                    hour = hour + 1;
                    if (hour == 24)
                    {
                        hour = 0;
                    }
                }
            }
            string gio = hour + "";
            gio = gio.PadLeft(2, '0');
            string phut = min + "";
            phut = phut.PadLeft(2, '0');
            string giay = sec + "";
            giay = giay.PadLeft(2, '0');
            ketqua = gio + " : " + phut + " : " + giay;
            return ketqua;
        }
        /// <summary>
        /// Writes each row as one element per column, in column order. A non-empty table name wraps
        /// every row in its own element. Columns named in arrCDATA, matched case-insensitively, get
        /// their value wrapped in CDATA. For example, table "kh" with CDATA column "ten" and value
        /// "A" gives "&lt;kh&gt;\n&lt;ten&gt;&lt;![CDATA[A]]&gt;&lt;/ten&gt;\n&lt;/kh&gt;\n". A
        /// null or empty table gives "", and arrCDATA must not be null.
        /// </summary>
        public string GetXMLDataTable(DataTable dt, string[] arrCDATA)
        {
            string ketqua = "";
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    string[] arrColName = new string[dt.Columns.Count];
                    int stt = 0;
                    foreach (DataColumn dc in dt.Columns)
                    {
                        arrColName[stt] = dc.ColumnName;
                        stt++;
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (!dt.TableName.Trim().Equals(""))
                        {
                            ketqua = ketqua + "<" + dt.TableName + ">\n";
                        }
                        for (int i = 0; i < arrColName.GetLength(0); i++)
                        {
                            if (arrCDATA.GetLength(0) > 0)
                            {
                                bool inList = false;
                                foreach (string tmp in arrCDATA)
                                {
                                    if (tmp.ToUpper().Equals(arrColName[i].ToUpper()))
                                    {
                                        inList = true;
                                        break;
                                    }
                                }
                                if (inList)
                                {
                                    ketqua = ketqua + "<" + arrColName[i] + "><![CDATA[" + dr[arrColName[i]].ToString() + "]]></" + arrColName[i] + ">\n";
                                }
                                else
                                {
                                    ketqua = ketqua + "<" + arrColName[i] + ">" + dr[arrColName[i]].ToString() + "</" + arrColName[i] + ">\n";
                                }
                            }
                            else
                            {
                                ketqua = ketqua + "<" + arrColName[i] + ">" + dr[arrColName[i]].ToString() + "</" + arrColName[i] + ">\n";
                            }
                        }
                        if (!dt.TableName.Trim().Equals(""))
                        {
                            ketqua = ketqua + "</" + dt.TableName + ">\n";
                        }
                    }
                }
            }
            return ketqua;
        }
        /// <summary>
        /// Appends GetXMLDataTable's output for every table. mahoa true adds the XML declaration at
        /// the start. A non-empty DataSetName is opened and closed around each table separately, so
        /// two tables produce two such elements one after the other. The closing tag has no
        /// trailing newline. A null or table-less set gives just the declaration, or "" when mahoa
        /// is false.
        /// </summary>
        public string GetXMLDataSet(DataSet ds, string[] arrCDATA, bool mahoa)
        {
            string ketqua = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n";
            if (!mahoa)
                ketqua = "";
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        if (!ds.DataSetName.Trim().Equals(""))
                        {
                            ketqua = ketqua + "<" + ds.DataSetName + ">\n";
                        }
                        ketqua += GetXMLDataTable(dt, arrCDATA);
                        if (!ds.DataSetName.Trim().Equals(""))
                        {
                            ketqua = ketqua + "</" + ds.DataSetName + ">";
                        }
                    }
                }
            }
            return ketqua;
        }
       
       
        
        
    }
}
