/*
 * Provides WinForms input helpers. ValidateCMND checks an identity or passport number against a
 * fixed set of formats and warns the user through a message box when none match.
 * SetMaxLengthControlSoDienThoai applies the shared length cap to a standard, Janus or DevExpress
 * text control.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Janus.Windows.GridEX.EditControls;
using PELBETOR.Common;

namespace LORDELIX.XML4750
{
    public static class Helper
    {
        /// <summary>
        /// Cap that SetMaxLengthControlSoDienThoai applies to every supported control type.
        /// </summary>
        public const int MAX_LENGTH_CONTROL_SO_DIEN_THOAI = 15;
        /// <summary>
        /// Empty input is accepted. The accepted forms are 9 or 12 digits, one uppercase letter and
        /// 7 digits, two letters of either case and 7 digits, or one letter of either case and 8
        /// digits. For example, "B1234567" passes, "b1234567" fails because the 8-character form
        /// needs uppercase, and "b12345678" passes under the last form. On failure a warning
        /// showing the value in bold is owned by parentForm and false is returned.
        /// </summary>
        public static bool ValidateCMND(string so_cmnd, Form parentForm, string labelCanhBao = "Số CMND, CCCD, Hộ chiếu")
        {
            if (string.IsNullOrEmpty(so_cmnd))
                return true;
            if (Regex.IsMatch(so_cmnd, @"^\d{9}$") || Regex.IsMatch(so_cmnd, @"^\d{12}$")) //9 CMND, 12 CCCD
                return true;
            if (Regex.IsMatch(so_cmnd, @"^[A-Z]\d{7}$")) //HOCHIEU: 8 ký tự (ký tự đầu là chữ in hoa) và 7 ký tự số
                return true;
            if (Regex.IsMatch(so_cmnd, @"^[A-Za-z]{2}\d{7}$")) //HOCHIEU 2 (2CHU +7SO)
                return true;
            if (Regex.IsMatch(so_cmnd, @"^[A-Za-z]\d{8}$")) //HOCHIEU 3 (1CHU + 8SO)
                return true;
            string mes = "";
            mes += labelCanhBao + ": " + so_cmnd.ToHTMLBold() + " không hợp lệ. Vui lòng kiểm tra lại.\n";
            mes += "Định dạng hợp lệ:\n";
            mes += " - CMND, CCCD: 9 hoặc 12 ký tự số.\n";
            mes += " - Hộ chiếu: 8 ký tự (ký tự đầu là chữ in hoa) và 7 ký tự số.\n";
            mes += " - Hộ chiếu: 9 ký tự (2 ký tự chữ + 7 ký tự số).\n";
            mes += " - Hộ chiếu: 9 ký tự (1 ký tự chữ + 8 ký tự số).\n";
            XMsgBox.Warn(mes ?? "", parentForm);
            return false;
        }
        /// <summary>
        /// Checks the control's runtime type in order and sets MaxLength on the first match,
        /// through Properties for DevExpress editors. Any other control type throws
        /// NotSupportedException.
        /// </summary>
        public static void SetMaxLengthControlSoDienThoai(Control control)
        {
            //Nếu là TextBox
            if (control is TextBox textBoxObj)
            {
                textBoxObj.MaxLength = MAX_LENGTH_CONTROL_SO_DIEN_THOAI;
            }
            else if (control is RichTextBox richTextBox)
            {
                richTextBox.MaxLength = MAX_LENGTH_CONTROL_SO_DIEN_THOAI;
            }
            else if (control is EditBox editBox)
            {
                editBox.MaxLength = MAX_LENGTH_CONTROL_SO_DIEN_THOAI;
            }
            else if (control is TextEdit textEdit)
            {
                textEdit.Properties.MaxLength = MAX_LENGTH_CONTROL_SO_DIEN_THOAI;
            }
            else if (control is MemoEdit memoEdit)
            {
                memoEdit.Properties.MaxLength= MAX_LENGTH_CONTROL_SO_DIEN_THOAI;
            }
            else
            {
                throw new NotSupportedException("Control " + control.GetType().Name + " không được hỗ trợ.");
            }
        }
    }
}
