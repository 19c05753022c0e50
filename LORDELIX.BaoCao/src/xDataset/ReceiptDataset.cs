using System;
using System.Data;

namespace LORDELIX.BaoCao.xDataset
{
    /// <summary>
    /// The data of the cost statement 01/KBCB (xtraPhieuKBCB01_2The): table Receipt, one row per item, grouped by
    /// section (phan, tenphan), with the prices, the amounts and who pays them.
    /// </summary>
    public class ReceiptDataset : DataSet
    {
        public ReceiptDataset()
        {
            DataSetName = "ReceiptDataset";
            DataTable t = Tables.Add("Receipt");
            t.Columns.Add("phan", typeof(int));
            t.Columns.Add("tenphan", typeof(string));
            t.Columns.Add("mahh", typeof(string));
            foreach (string c in new[] { "tenhh", "dvt" }) t.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "soluong", "dongia", "giabh", "tyle_dv", "thanhtien", "tyle_bh", "thanhtienbh", "quybhyt", "bncct", "khac", "bntt" })
                t.Columns.Add(c, typeof(decimal));
        }

        public DataTable Receipt { get { return Tables["Receipt"]; } }
    }
}
