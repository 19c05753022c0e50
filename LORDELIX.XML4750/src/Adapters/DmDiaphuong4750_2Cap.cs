/*
 * Looks up communes in current.dmxa4750 and connects them to the address entry boxes of a form.
 * Queries pass through SQLDmxa4750ByLoai, which keeps only rows of the scheme chosen by the
 * dmdiaphuong system setting, and optionally through SQLWHEREByOnlyTrongTinh to keep one province.
 * txtVietTat_Leave parses an entered abbreviation and looks it up with GetRowByViettat; when
 * nothing matches, it opens the FrmFind picker through show_DMXa4750Reg. A found commune becomes
 * "commune, district, province" text in taoDiaChi, which first strips the previous ward text from
 * the end of the address box and then appends the new text, keeping the ward box and the address
 * box in step.
 */
using DanhMucB;
using LibraryApp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LORDELIX.XML4750.FORMS;
using OTH.Adapter.Common;
using OTH.ClsPostgres;
using OTH.Common;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

namespace LORDELIX.XML4750.Adapters
{
    public static class DmDiaphuong4750_2Cap
    {


        /// <summary>
        /// Holds the dmdiaphuong setting once ts_dmdiaphuong has read it.
        /// </summary>
        private static string fts_dmdiaphuong;

        private static string fts_dmdiaphuong_trongtinh;



        public static string ts_dmdiaphuong
        {
            get
            {
                // The setting is fetched only while IsNull reports the field unset; later reads
                // return the stored value without a new lookup.
                if (fts_dmdiaphuong.IsNull()) fts_dmdiaphuong = HisSystemObj.FindGiaTriSYSSring("dmdiaphuong");
                return fts_dmdiaphuong;
            }
        }

        public static string ts_dmdiaphuong_trongtinh
        {
            get
            {
                // Province name used by every in-province test in this class and in
                // DmDiaPhuong4750Adapter.getDmxa4750; it is loaded on first read, the same way as
                // ts_dmdiaphuong.
                if (fts_dmdiaphuong_trongtinh.IsNull()) fts_dmdiaphuong_trongtinh = HisSystemObj.FindGiaTriSYSSring("dmdiaphuong.trongtinh");
                return fts_dmdiaphuong_trongtinh;
            }
        }

        /// <summary>
        /// Only a setting of exactly "1" selects Theo2Cap; any other value, including an unset one,
        /// selects Theo4750.
        /// </summary>
        public static dmxa4750_loai Ts_dmdiaphuong_loai => ts_dmdiaphuong == "1" ? dmxa4750_loai.Theo2Cap : dmxa4750_loai.Theo4750;

        /// <summary>
        /// Returns a WHERE fragment for the active scheme, with a null loai counted as 0 and so
        /// belonging to Theo4750. Example: alias "xa" under Theo2Cap gives " COALESCE(xa.loai,0) =
        /// 1 "; an empty alias gives no prefix.
        /// </summary>
        public static string SQLDmxa4750ByLoai(String asSQL = "xa")
        {
            if (asSQL.IsNotEmpty()) asSQL = asSQL + ".";
            if (Ts_dmdiaphuong_loai == dmxa4750_loai.Theo2Cap) return " COALESCE(" + asSQL + "loai,0) = 1 ";
            return " COALESCE(" + asSQL + "loai,0) <> 1 ";
        }

        /// <summary>
        /// With trongtinh false the fragment is the no-op " 1 = 1 ", so callers can always join it
        /// with AND. With trongtinh true a row passes when its province code equals matinh or its
        /// province name equals the trongtinh setting, ignoring case.
        /// </summary>
        public static string SQLWHEREByOnlyTrongTinh(String asSQL = "xa", Boolean trongtinh = false, String matinh = "")
        {
            if (asSQL.IsNotEmpty()) asSQL = asSQL + ".";
            if (trongtinh) return " (" + asSQL + "matinh='" + EscapeSqlLiteral(matinh) + "' OR UPPER(" + asSQL + "tentinh)=UPPER('" + EscapeSqlLiteral(ts_dmdiaphuong_trongtinh) + "')) ";
            return " 1 = 1 ";
        }

        internal static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal; null stays
            // null.
            return value?.Replace("'", "''");
        }


        /// <summary>
        /// An empty abbreviation gives null; every step compares the abbreviation without regard to
        /// case.
        /// </summary>
        public static DataRow GetRowByViettat(string viettat, String maxa = "", bool trongtinh = false)
        {
            if (viettat.IsEmpty()) return null;
            DataRow dr = null;
            var sSQL = $" SELECT * FROM current.dmxa4750 WHERE UPPER(viettat)=UPPER('{EscapeSqlLiteral(viettat)}') ";
            // The abbreviation and commune code are matched first; when that finds nothing, the
            // first row with the abbreviation alone is taken, preferring the active scheme.
            if (maxa.IsNotEmpty()) dr = CmdPgSQL.getFirstRow(" " + sSQL + $" AND maxa='{EscapeSqlLiteral(maxa)}' ");
            if (dr.IsNull()) dr = CmdPgSQL.getFirstRow(" " + sSQL + " AND " + SQLDmxa4750ByLoai("") + " ");
            if (dr.IsNull()) dr = CmdPgSQL.getFirstRow(sSQL);
            return dr;
        }

        public static DataRow GetRowByMaxa(string maxa = "", bool trongtinh = false)
        {
            // An empty code gives null. Otherwise a row of the active scheme is preferred, and
            // only when there is none is the first row of any scheme returned. With trongtinh set,
            // both attempts also require the province name to equal the trongtinh setting.
            if (maxa.IsEmpty()) return null;
            var sTroTinhCondition = trongtinh ? $" AND UPPER(tentinh)=UPPER('{EscapeSqlLiteral(ts_dmdiaphuong_trongtinh)}') " : "";
            DataRow dr = null;
            var sSQL = $" SELECT * FROM current.dmxa4750 WHERE UPPER(maxa)=UPPER('{EscapeSqlLiteral(maxa)}') " + sTroTinhCondition + " ";
            if (maxa.IsNotEmpty()) dr = CmdPgSQL.getFirstRow(" " + sSQL + $" AND " + SQLDmxa4750ByLoai("") + " ");
            if (dr.IsNull()) dr = CmdPgSQL.getFirstRow(sSQL);
            return dr;
        }

        public static DataRow GetRowById(string id = "", bool trongtinh = false)
        {
            // Same two-step lookup as GetRowByMaxa, keyed on id instead of maxa.
            if (id.IsEmpty()) return null;
            var sTroTinhCondition = trongtinh ? $" AND UPPER(tentinh)=UPPER('{EscapeSqlLiteral(ts_dmdiaphuong_trongtinh)}') " : "";
            DataRow dr = null;
            var sSQL = $" SELECT * FROM current.dmxa4750 WHERE UPPER(id)=UPPER('{EscapeSqlLiteral(id)}') " + sTroTinhCondition + " ";
            dr = CmdPgSQL.getFirstRow(" " + sSQL + $" AND " + SQLDmxa4750ByLoai("") + " ");
            if (dr.IsNull()) dr = CmdPgSQL.getFirstRow(sSQL);
            return dr;
        }

        public static FrmFind showFrmDmDiaphuong2Cap(Boolean trongtinh = false, string matinh = "")
        {
            // The abbreviation falls back to the current.dmxa value, matched on xa4750.id =
            // xa.maxa, when the dmxa4750 row has none.
            String sSQL = " SELECT COALESCE(xa4750.viettat, xa.viettat) as viettat, xa4750.maxa, xa4750.tenxa, xa4750.tenhuyen, xa4750.tentinh, xa4750.id, ";
            sSQL += "         xa4750.matinh ";
            sSQL += " FROM current.dmxa4750 as xa4750 ";
            sSQL += " LEFT JOIN current.dmxa as xa ";
            sSQL += " ON xa4750.id = xa.maxa ";
            sSQL += " WHERE 1 = 1 ";
            sSQL = sSQL + " AND " + SQLDmxa4750ByLoai("xa4750") + " ";
            sSQL = sSQL + " AND " + SQLWHEREByOnlyTrongTinh("xa4750", trongtinh, matinh) + " ";
            sSQL += " ORDER BY viettat ";
            // The seven captions follow the order of the selected columns.
            FrmFind frmFind = new FrmFind(Janus.Windows.Common.VisualStyle.Standard, sSQL, "Danh mục phường xã", new[]
            {
                "Viết tắt",
                "Mã xã",
                "Tên xã",
                "Tên huyện",
                "Tên tỉnh",
                "ID",
                "Mã tỉnh"
            }, LibraryApp.ClsConnection.conn);
            frmFind.AddRowCondition("tenxa", "Tên xã");
            frmFind.AddRowCondition("tenhuyen", "Tên huyện");
            frmFind.AddRowCondition("tentinh", "Tên tỉnh");
            frmFind.AddRowCondition("viettat", "Viết tắt");
            frmFind.AddRowCondition("id", "ID");
            // The form is shown modally and then returned so callers can read resultRow;
            // show_DMXa4750Reg treats a null resultRow as no selection.
            frmFind.ShowDialog();
            return frmFind;
        }

        public static void show_DMXa4750Reg(EditBox txtVietTat, EditBox txtMaXa, EditBox txtDienThoai, EditBox txtDiaChi, EditBox txtPhuongXa, CheckBox chkTinh, String matinh = "")
        {
            // The check box decides whether the picker lists only in-province communes.
            var frmFind = showFrmDmDiaphuong2Cap(chkTinh.Checked, matinh);

            if (frmFind.resultRow != null)
            {
                txtVietTat.Text = (frmFind.resultRow.Cells["viettat"].Value)?.ToString() ?? "";
                // The id column, not maxa, goes into the commune-code box; txtVietTat_Leave fills
                // the box the same way.
                txtMaXa.Text = (frmFind.resultRow.Cells["id"].Value)?.ToString() ?? "";
                String tenxa = (frmFind.resultRow.Cells["tenxa"])?.ToString() ?? "";
                String tenhuyen = (frmFind.resultRow.Cells["tenhuyen"])?.ToString() ?? "";
                String tentinh = (frmFind.resultRow.Cells["tentinh"])?.ToString() ?? "";

                // When a cell's ToString yields its type name instead of its content, the cell's
                // Value is read instead, so the type name never reaches the address text.
                if (tenxa.Contains("Janus.Windows.GridEX.GridEXCell")) tenxa = frmFind.resultRow.Cells["tenxa"].Value.toVString();
                if (tenhuyen.Contains("Janus.Windows.GridEX.GridEXCell")) tenhuyen = frmFind.resultRow.Cells["tenhuyen"].Value.toVString();
                if (tentinh.Contains("Janus.Windows.GridEX.GridEXCell")) tentinh = frmFind.resultRow.Cells["tentinh"].Value.toVString();
                taoDiaChi(txtDiaChi, txtPhuongXa, tenxa, tenhuyen, tentinh);
                // After a pick, focus moves on to the phone box; on cancel both boxes are cleared
                // and focus returns to the abbreviation box.
                txtDienThoai.Focus();
            }
            else
            {
                txtVietTat.Text = "";
                txtMaXa.Text = "";
                txtVietTat.Focus();
            }
        }

        public static void txtVietTat_Leave(EditBox txtVietTat, EditBox txtMaXa, EditBox txtDienThoai, EditBox txtDiaChi, EditBox txtPhuongXa, CheckBox chkTinh, String matinh = "")
        {
            // Empty text and an abbreviation with no matching row both end in the picker.
            var isIsEmptyMaXa = txtVietTat.Text.IsEmpty();
            if (!isIsEmptyMaXa)
            {
                var sid = "";
                // Entries from GetVietTatFortxtViettatSource have the form "abbr: commune,
                // district, province: code". Example: "AB: Xa X, Huyen Y, Tinh Z: 123" gives
                // abbreviation "AB" and code "123"; plain "AB" has no third part, so the code
                // stays empty and only the abbreviation is matched.
                if (txtVietTat.Text.Split(':').Length > 2) sid = txtVietTat.Text.Split(':')[2].Trim();
                var dr = GetRowByViettat((txtVietTat.Text + ":").split(":")[0].Trim(), sid, chkTinh.Checked);
                if (dr.IsNotNull())
                {
                    var cv = dr["viettat"]?.ToString() ?? "";
                    // The boxes are rewritten only when the entered text differs from the stored
                    // abbreviation. Example: "AB: Xa X, Huyen Y, Tinh Z: 123" differs from "AB"
                    // and is replaced by "AB", but typing exactly "AB" leaves the address boxes as
                    // they are.
                    if (txtVietTat.Text != cv)
                    {
                        txtVietTat.Text = cv;
                        txtMaXa.Text = dr["id"]?.ToString() ?? "";
                        taoDiaChi(txtDiaChi, txtPhuongXa, dr["tenxa"]?.ToString() ?? "",
                            dr["tenhuyen"]?.ToString() ?? "", dr["tentinh"]?.ToString() ?? "");
                    }
                }     
                else { isIsEmptyMaXa = true;}
            }
            if(isIsEmptyMaXa){
                show_DMXa4750Reg(txtVietTat, txtMaXa, txtDienThoai, txtDiaChi, txtPhuongXa, chkTinh, matinh);
            }
        }

        // Bỏ Tên xã + tỉnh + huyện ra khỏi tên đường
        public static void taoDiaChiRemove(EditBox txtDiaChi, EditBox txtPhuongXa, String pXa, String pHuyen, String pTinh)
        {
            // Gather non-empty components in a list
            var components = new List<String>();
            if (!String.IsNullOrEmpty(pXa)) components.Add(pXa);
            if (!String.IsNullOrEmpty(pHuyen)) components.Add(pHuyen);
            if (!String.IsNullOrEmpty(pTinh)) components.Add(pTinh);

            // Joining them with a comma and space in between, and trim
            var combineText = TrimAddressText(String.Join(", ", components));

            // The old ward text is stripped from the address before the ward box is overwritten,
            // because RemoveWardSuffix reads the ward box to know what to strip.
            var currentText = RemoveWardSuffix(ref txtDiaChi, ref txtPhuongXa);

            txtPhuongXa.Text = combineText;
            if (!string.IsNullOrEmpty(currentText))
                combineText = currentText + ", " + combineText;
            txtDiaChi.Text = TrimAddressText(combineText);
        }

        public static ArrayList GetVietTatFortxtViettatSource(String pMaTinh, Boolean pNgoaiTinh)
        {
            try
            {
                // Each entry reads "viettat: tenxa, tenhuyen, tentinh: maxa", and an empty or null
                // commune or district name is left out together with its comma; txtVietTat_Leave
                // parses this form back.
                String sSQL = " SELECT (viettat || ': ' ||  (case when (tenxa ISNULL or tenxa = '') then '' else (tenxa || ', ') end)  || (case when (tenhuyen ISNULL or tenhuyen = '') then '' else (tenhuyen || ', ') end) || tentinh || ': ' ||maxa) as viettat FROM current.dmxa4750 AS xa " +
                                 " WHERE 1 = 1 ";
                sSQL = sSQL + " AND " + SQLDmxa4750ByLoai("xa") + " ";
                // pNgoaiTinh true lists every province; false keeps only in-province rows.
                sSQL = sSQL + " AND " + SQLWHEREByOnlyTrongTinh("xa", !pNgoaiTinh, pMaTinh) + " ";
                return GetColumnValues(CmdPgSQL.GetDataTable(sSQL), "viettat");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes EditBox or TextBox controls as object; controls of other types read as empty and
        /// are not written.
        /// </summary>
        public static void taoDiaChi(object txtDiaChi, object txtPhuongXa, String pXa, String pHuyen, String pTinh)
        {
            var pTenPhuongXa = taoTenPhuongXa(pXa, pHuyen, pTinh);
            // Runs before the ward box is overwritten, because the old ward text is what gets
            // stripped from the address.
            var currentText = taoDiaChiRemove(ref txtDiaChi, ref txtPhuongXa);
            SetControlText(txtPhuongXa, pTenPhuongXa);
            // Example: address "12 Street, Xa X, Huyen Y", ward box "Xa X, Huyen Y" and new parts
            // "Xa Z" and "Huyen W" end as ward "Xa Z, Huyen W" and address "12 Street, Xa Z, Huyen
            // W".
            if (!string.IsNullOrEmpty(currentText)) pTenPhuongXa = currentText + ", " + pTenPhuongXa;
            SetControlText(txtDiaChi, NormalizeWhitespaceAndTrim(pTenPhuongXa));
        }

        /// <summary>
        /// Null or whitespace-only input gives "". Otherwise commas, dashes and spaces are trimmed
        /// from both ends, and any run of two or more whitespace characters, tabs and newlines
        /// included, becomes one space. Example: " , Xa X,  Huyen Y - " becomes "Xa X,  Huyen Y"
        /// and then "Xa X, Huyen Y".
        /// </summary>
        private static string NormalizeWhitespaceAndTrim(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return string.Empty;

            // Trim the leading and trailing: ',', '-', and space
            string trimmed = input.Trim(',', '-', ' ');

            // Collapse multiple spaces into one
            return Regex.Replace(trimmed, @"\s{2,}", " ");
        }

        /// <summary>
        /// Empty or null parts are skipped so no doubled commas appear. Example: "Xa X", "" and
        /// "Tinh Z" give "Xa X, Tinh Z".
        /// </summary>
        public static string taoTenPhuongXa(String pXa, String pHuyen, String pTinh)
        {
            // Gather non-empty components in a list
            var components = new List<String>();
            if (!String.IsNullOrEmpty(pXa)) components.Add(pXa);
            if (!String.IsNullOrEmpty(pHuyen)) components.Add(pHuyen);
            if (!String.IsNullOrEmpty(pTinh)) components.Add(pTinh);

            // Joining them with a comma and space in between, and trim
            return NormalizeWhitespaceAndTrim(String.Join(", ", components));
        }

        /// <summary>
        /// Applies the same trimming and collapsing as NormalizeWhitespaceAndTrim; the EditBox path
        /// through taoDiaChiRemove and RemoveWardSuffix uses this one.
        /// </summary>
        internal static string TrimAddressText(string input)
        {
            // Check for null or empty
            if (string.IsNullOrWhiteSpace(input))
                return string.Empty;

            // Trim the leading and trailing: ',', '-', and space
            string trimmed = input.Trim(',', '-', ' ');

            // Collapse multiple spaces into one
            return Regex.Replace(trimmed, @"\s{2,}", " ");
        }

        /// <summary>
        /// An empty address gives "", and an empty ward box returns the trimmed address unchanged;
        /// otherwise the ward's comma- or dash-separated parts are cut from the end of the address.
        /// </summary>
        private static string RemoveWardSuffix(ref EditBox txtDiaChi, ref EditBox txtPhuongXa)
        {
            var address = txtDiaChi.Text.Trim();
            var subFix = txtPhuongXa.Text.Trim();

            if (string.IsNullOrEmpty(address)) return "";
            if (string.IsNullOrEmpty(subFix)) return address;

            // Split the 'ward' to individual parts, considering ',' and '-' as delimiters.
            string[] parts = subFix.Split(new[] { '-', ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Trim each part
            for (int i = 0; i < parts.Length; i++)
                parts[i] = parts[i].Trim();

            string result = address;
            // Parts are tried from last to first because the ward text ends the address in that
            // order, and each match is cut off together with its trailing separator. Example: "12
            // Street, Xa X, Huyen Y" with parts "Xa X" and "Huyen Y" loses "Huyen Y" to give "12
            // Street, Xa X", then loses "Xa X" to give "12 Street". Case is ignored, and a part
            // not found at the end is skipped while the loop goes on.
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                string part = parts[i];
                // Remove the specific part from the end (suffix)
                if (!string.IsNullOrEmpty(part) && result.EndsWith(part, StringComparison.OrdinalIgnoreCase))
                {
                    result = result.Substring(0, result.Length - part.Length);
                    // Trim any trailing commas, dashes, or whitespaces
                    result = result.TrimEnd(',', '-', ' ');
                }
            }

            return TrimAddressText(result);
        }


        /// <summary>
        /// Collects one column's values in row order; DBNull values are added as they are.
        /// </summary>
        internal static ArrayList GetColumnValues(DataTable table, string columnName)
        {
            ArrayList data = new ArrayList();

            foreach (DataRow row in table.Rows)
            {
                data.Add(row[columnName]);
            }

            return data;
        }

        internal static String GetControlText(object control)
        {
            if (control is EditBox editBox)
            {
                return editBox.Text;
            }
            else if (control is TextBox textBox)
            {
                return textBox.Text;
            }
            else
            {
                return string.Empty; // Default value if the control type is not supported
            }
        }

        internal static void SetControlText(object control, string text)
        {
            if (control is EditBox editBox)
            {
                editBox.Text = text;
            }
            else if (control is TextBox textBox)
            {
                textBox.Text = text;
            }
        }

        /// <summary>
        /// Object-typed twin of RemoveWardSuffix that reads text through GetControlText, with the
        /// same empty-input results and suffix removal; the ref parameters are never reassigned.
        /// </summary>
        private static string taoDiaChiRemove(ref object txtDiaChi, ref object txtPhuongXa)
        {
            var diaChi = GetControlText(txtDiaChi).Trim();
            var phuongXa = GetControlText(txtPhuongXa).Trim();

            if (string.IsNullOrEmpty(diaChi)) return "";
            if (string.IsNullOrEmpty(phuongXa)) return diaChi;

            // Split the 'ward' to individual parts, considering ',' and '-' as delimiters.
            string[] parts = phuongXa.Split(new[] { '-', ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Trim each part
            for (int i = 0; i < parts.Length; i++)
                parts[i] = parts[i].Trim();

            string result = diaChi;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                string part = parts[i];
                // Remove the specific part from the end (suffix)
                if (!string.IsNullOrEmpty(part) && result.EndsWith(part, StringComparison.OrdinalIgnoreCase))
                {
                    result = result.Substring(0, result.Length - part.Length);
                    // Trim any trailing commas, dashes, or whitespaces
                    result = result.TrimEnd(',', '-', ' ');
                }
            }

            return NormalizeWhitespaceAndTrim(result);
        }
    }
}
