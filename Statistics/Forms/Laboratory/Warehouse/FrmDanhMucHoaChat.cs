/*
 * Edits the test-unit conversion of each good in the department's issuing store. Loading reads the
 * store's goods, adds the unit, capacity and use-per-sample columns, and fills them from every
 * conversion whose good is in the store. Saving walks the rows changed since the last load in one
 * serializable transaction: it deletes the good's conversion, inserts it again when the capacity
 * is above zero, and writes a log row, all committed together. After a save the list is reloaded
 * so the next save sees only new edits.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;
using Npgsql;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Danh mục hóa chất": the goods of the department's issuing store with their conversion to test units
    /// (quidoimau: the unit of a test, how many of them one stock unit holds, how many one sample uses). Receipts,
    /// issues and reagent norms work only on goods that have one. Each change is logged.
    /// </summary>
    public class FrmDanhMucHoaChat : Form
    {
        private readonly string taikhoan, tenmay, tenSYT, tenBV, tendv, madv, makho;
        private readonly bool bLicense;
        private readonly ThuocAdapter objThuocAdapter = new ThuocAdapter();
        private readonly QuiDoiMauAdapter objQuiDoiMauAdapter = new QuiDoiMauAdapter();
        private readonly NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        private readonly DataGridView grdHoaChat;
        private DataTable dtGoc;

        public FrmDanhMucHoaChat(string taikhoan, string tenmay, string tenSYT, string tenBV, string tendv, string madv, bool bLicense)
        {
            this.taikhoan = taikhoan; this.tenmay = tenmay; this.tenSYT = tenSYT; this.tenBV = tenBV; this.tendv = tendv;
            this.madv = madv; this.bLicense = bLicense;
            // The store code is looked up once, when the form is built, from the department code.
            makho = new LORDELIX.BLLCLS.DonVi().GetKhoCP(madv);
            Name = "FrmDanhMucHoaChat";
            Text = "Danh mục hóa chất";
            Size = new Size(900, 600);

            grdHoaChat = KhoUI.Grid(this, "grdHoaChat", "mahh|Mã|80", "tenhh|Tên hóa chất|250", "dvt|ĐVT|60", "dvtxn|ĐVT xét nghiệm|100|*",
                "dungluong|Dung lượng / ĐVT|110|#,##0.####|*", "mausd|Sử dụng / mẫu|100|#,##0.####|*");

            FlowLayoutPanel bar = KhoUI.Bar(this, 1);
            KhoUI.Button(bar, "btnLuu", "Lưu", btnLuu_Click);
            KhoUI.Button(bar, "btnLamMoi", "Làm mới", delegate { LoadData(); });
            KhoUI.Button(bar, "btnIn", "In", delegate { KhoUI.Print(tenSYT, tenBV, tendv, "Danh mục hóa chất", "", grdHoaChat, ""); });
            Load += delegate { LoadData(); };
        }

        /// <summary>The store's goods, each with its conversion when it has one.</summary>
        private void LoadData()
        {
            try
            {
                DataTable dt = objThuocAdapter.GetData("", "", makho, "TRUE");
                // The unit is a text column and the two quantities decimal columns, so grid edits
                // are parsed as numbers.
                dt.Columns.Add("dvtxn");
                foreach (string c in new[] { "dungluong", "mausd" }) dt.Columns.Add(c, typeof(decimal));
                // The good's code is quoted with single quotes doubled so a code holding an
                // apostrophe still filters; a conversion whose good is not in this store matches
                // no row and is not shown.
                foreach (DataRow q in objQuiDoiMauAdapter.GetData().Rows)
                    foreach (DataRow dr in dt.Select("mahh = '" + q["mahh"].ToString().Replace("'", "''") + "'"))
                    {
                        dr["dvtxn"] = q["dvt"];
                        dr["dungluong"] = q["dungluong"];
                        dr["mausd"] = q["mausd"];
                    }
                // Accepting the filled-in values means GetChanges at save time holds only the
                // user's edits.
                dt.AcceptChanges();
                dtGoc = dt.Copy();
                grdHoaChat.DataSource = dt;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy danh mục hóa chất!", ex);
            }
        }

        /// <summary>Writes the conversions changed: a row with a capacity is saved, one without is removed.</summary>
        private void btnLuu_Click(object sender, EventArgs e)
        {
            DataTable dt = KhoUI.Commit(grdHoaChat);
            // Nothing is written when there is no table or no row changed since the last load.
            if (dt == null || dt.GetChanges() == null) return;
            // The deletes, inserts and log rows of all changed rows commit together or are all
            // rolled back.
            NpgsqlTransaction trans = LibraryApp.ClsConnection.conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                foreach (DataRow dr in dt.GetChanges().Rows)
                {
                    string mahh = dr["mahh"].ToString();
                    // Deleting first makes each save a replace, so one conversion per good is
                    // written however it was edited.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, " DELETE FROM current.quidoimau WHERE mahh = :mahh ", new NpgsqlParameter("mahh", mahh));
                    string noidung = "Mã HH: " + mahh + "; Xóa quy đổi";
                    // A capacity of zero or less leaves the good with no conversion; for example
                    // capacity 500 with 2 per sample is inserted again.
                    if (KhoUI.Dec(dr["dungluong"]) > 0)
                    {
                        var q = new LORDELIX.DALCLS.Entity.QuiDoiMau(mahh, (double)KhoUI.Dec(dr["dungluong"]), (double)KhoUI.Dec(dr["mausd"]), dr["dvtxn"].ToString());
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, " INSERT INTO current.quidoimau (mahh, dungluong, mausd, dvt) VALUES (:mahh, :dungluong, :mausd, :dvt) ",
                            CreateParameters.ParamArray(q.SetParameter()));
                        // The log text of a kept conversion replaces the removal text set above.
                        noidung = "Mã HH: " + mahh + "; Dung lượng: " + q.Dungluong + " " + q.Dvt + "; Sử dụng / mẫu: " + q.Mausd;
                    }
                    // The log row is written inside the same transaction, so it exists only if the
                    // change commits.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Cập nhật danh mục hóa chất", "", "", "", "", "5", noidung, trans);
                }
                trans.Commit();
                // Reloading after the commit makes the saved values the new baseline; on failure
                // the grid keeps the user's edits.
                LoadData();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                MsgBoxAdv.Error("Lỗi lưu danh mục hóa chất!", ex);
            }
            finally
            {
                // The transaction is disposed whether it was committed or rolled back.
                trans.Dispose();
            }
        }
    }
}
