using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OTH.Common
{
    /// <summary>
    /// Message boxes whose text may carry the light HTML marks of ToHTMLBold/ToHTMLBoldItalic; the marks are
    /// taken out before the text is shown. Not static, so another namespace can name it through a derived class.
    /// </summary>
    public class XMsgBox
    {
        protected XMsgBox() { }

        const string Title = "Thông báo";

        static string Plain(string text)
        {
            return Regex.Replace(text ?? "", "<[^>]+>", "");
        }

        static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, Form owner)
        {
            return owner == null || owner.IsDisposed
                ? MessageBox.Show(Plain(text), Title, buttons, icon)
                : MessageBox.Show(owner, Plain(text), Title, buttons, icon);
        }

        public static void Info(string text)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
        }

        public static void Warn(string text, Form owner = null)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Warning, owner);
        }

        public static void Error(string text, Exception ex)
        {
            Show(text + (ex == null ? "" : "\n" + ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error, null);
        }

        public static void Error(string text, Form owner)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Error, owner);
        }

        /// <summary>Yes/No question; true for Yes.</summary>
        public static bool Ques(string text, Form owner = null)
        {
            return Show(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner) == DialogResult.Yes;
        }
    }
}
