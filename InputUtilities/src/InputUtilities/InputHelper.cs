using System;
using System.Linq;
using System.Windows.Forms;

namespace InputUtilities
{
    /// <summary>
    /// Cleans comma-separated entry text and validates number lists typed into form fields, warning
    /// the user and refocusing the field on each failed check.
    /// </summary>
    public static class InputHelper
    {
        public static string ReplaceString(string pChuoi)
        {
            string str = "";
            if (pChuoi.Length > 0)
            {
                // Loops because one Replace pass leaves commas behind: ",,," becomes ",," and
                // needs a second pass.
                while ((pChuoi.Trim().Length > 0) && pChuoi.Trim().Contains(",,"))
                {
                    pChuoi = pChuoi.Replace(",,", ",");
                }
                if (pChuoi.Substring(0, 1) == ",")
                {
                    pChuoi = pChuoi.Remove(0, 1);
                }
                if ((pChuoi.TrimEnd().Length > 0) && pChuoi.Substring(pChuoi.TrimEnd().Length - 1, 1) == ",")
                {
                    pChuoi = pChuoi.Remove(pChuoi.TrimEnd().Length - 1, 1);
                }
            }
            str = pChuoi;
            return str;
        }

        public static string[] RemoveEmtyArray(string[] pArr)
        {
            return pArr.Where<string>(x => !string.IsNullOrEmpty(x)).ToArray<string>();
        }

        /// <summary>
        /// Returns true when any check failed.
        /// </summary>
        public static bool CheckArray(int pMin, int pMax, int pElements, string[] pArr, object sender)
        {
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            Control control = (Control) sender;
            string[] strArray = RemoveEmtyArray(pArr);
            int[] source = new int[strArray.Length];
            // Exceeding the count does not return early; range and duplicate checks still run and
            // may show further warnings.
            if (strArray.Length > pElements)
            {
                Msg.Warn("Số phần tử nhập vào không được > " + pElements.ToString());
                control.Focus();
                flag2 = true;
            }
            for (int i = 0; i < strArray.Length; i++)
            {
                // Throws FormatException on any non-numeric entry, so all entries must be integers
                // before the range checks run.
                source[i] = Convert.ToInt32(strArray[i].ToString());
            }
            if (strArray.Length > 0)
            {
                // Compares the integer values directly against the allowed range.
                if (source.Min<int>() < pMin)
                {
                    Msg.Warn("Giá trị nhập vào từ : " + pMin.ToString() + " đến " + pMax.ToString());
                    control.Focus();
                    flag2 = true;
                }
                if (source.Max<int>() > pMax)
                {
                    Msg.Warn("Giá trị nhập vào từ : " + pMin.ToString() + " đến " + pMax.ToString());
                    control.Focus();
                    flag3 = true;
                }
                // Compares the non-empty entries only, so empty entries are not counted as
                // duplicates.
                if (strArray.Distinct<string>().Count<string>() != strArray.Count<string>())
                {
                    Msg.Warn("Giá trị nhập vào không được trùng nhau !");
                    control.Focus();
                    flag4 = true;
                }
                else
                {
                    flag4 = false;
                }
            }
            if ((flag2 || flag3) || flag4)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }
    }
}
