/*
 * Helpers that tidy comma-separated input and validate a list of integer entries typed into a
 * Windows Forms control. ReplaceString normalises the separators in a string. CheckArray drops
 * null or empty entries with RemoveEmtyArray, then checks count, range and duplicates, calling
 * Msg.Warn and focusing the sender control for each failed check.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace InputUtilities
{
    public static class InputHelper
    {
        public static string ReplaceString(string pChuoi)
        {
            if (pChuoi.Length > 0)
            {
                // Repeats until no ",," is left, because one Replace pass turns ",,," into ",,".
                // Example: ",,1,,,2, " becomes ",1,,2, ", then ",1,2, ".
                while ((pChuoi.Trim().Length > 0) && pChuoi.Trim().Contains(",,"))
                {
                    pChuoi = pChuoi.Replace(",,", ",");
                }
                if (pChuoi.Substring(0, 1) == ",")
                {
                    pChuoi = pChuoi.Remove(0, 1);
                }
                // Looks for the last comma before any trailing whitespace, so ",1,2, " ends as
                // "1,2 ". Empty input skips every step and is returned unchanged.
                if ((pChuoi.TrimEnd().Length > 0) && pChuoi.Substring(pChuoi.TrimEnd().Length - 1, 1) == ",")
                {
                    pChuoi = pChuoi.Remove(pChuoi.TrimEnd().Length - 1, 1);
                }
            }
            return pChuoi;
        }

        public static string[] RemoveEmtyArray(string[] pArr)
        {
            return pArr.Where<string>(x => !string.IsNullOrEmpty(x)).ToArray<string>();
        }

        /// <summary>
        /// Returns true when any check fails. Several warnings can be shown in one call.
        /// </summary>
        public static bool CheckArray(int pMin, int pMax, int pElements, string[] pArr, object sender)
        {
            bool failed = false;
            bool tooManyOrTooLow = false;
            bool tooHigh = false;
            bool hasDuplicates = false;
            // The cast throws if sender is not a Control.
            Control control = (Control) sender;
            string[] entries = RemoveEmtyArray(pArr);
            int[] values = new int[entries.Length];
            if (entries.Length > pElements)
            {
                Msg.Warn("Số phần tử nhập vào không được > " + pElements.ToString());
                control.Focus();
                tooManyOrTooLow = true;
            }
            for (int i = 0; i < entries.Length; i++)
            {
                // Convert.ToInt32 throws on a non-numeric entry, so no warning is shown for it.
                values[i] = Convert.ToInt32(entries[i]);
            }
            // Min and Max throw on an empty sequence, so every value check is skipped when no
            // entries remain.
            if (entries.Length > 0)
            {
                // Compares the integer values directly against the allowed range.
                if (values.Min<int>() < pMin)
                {
                    Msg.Warn("Giá trị nhập vào từ : " + pMin.ToString() + " đến " + pMax.ToString());
                    control.Focus();
                    tooManyOrTooLow = true;
                }
                if (values.Max<int>() > pMax)
                {
                    Msg.Warn("Giá trị nhập vào từ : " + pMin.ToString() + " đến " + pMax.ToString());
                    control.Focus();
                    tooHigh = true;
                }
                // Compares the non-empty entries only, so empty entries are not counted as
                // duplicates.
                if (entries.Distinct<string>().Count<string>() != entries.Count<string>())
                {
                    Msg.Warn("Giá trị nhập vào không được trùng nhau !");
                    control.Focus();
                    hasDuplicates = true;
                }
                else
                {
                    hasDuplicates = false;
                }
            }
            if ((tooManyOrTooLow || tooHigh) || hasDuplicates)
            {
                failed = true;
            }
            else
            {
                failed = false;
            }
            return failed;
        }
    }
}
