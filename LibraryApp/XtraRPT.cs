using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace LibraryApp
{
    /// <summary>
    /// Fills and outputs the program's reports: SetNew, then SetPara and SetDataSource, then preview or print with
    /// the report's default layout (layout id, module and user name the layout; no other layout is kept here).
    /// </summary>
    public class XtraRPT
    {
        /// <summary>The program's one report filler.</summary>
        public static readonly XtraRPT Xtra = new XtraRPT();

        readonly List<KeyValuePair<string, object>> paras = new List<KeyValuePair<string, object>>();
        readonly DataSet data = new DataSet();

        /// <summary>Forgets the parameters and data of the last report.</summary>
        public void SetNew()
        {
            paras.Clear();
            data.Tables.Clear();
        }

        /// <summary>A value for the report parameter of that name; a name the report lacks is ignored.</summary>
        public void SetPara(string name, object value)
        {
            paras.Add(new KeyValuePair<string, object>(name, value));
        }

        /// <summary>A table for the report, found by its TableName (a later table of the same name replaces it).</summary>
        public void SetDataSource(DataTable table)
        {
            if (table == null) return;
            DataTable copy = table.Copy();
            if (string.IsNullOrEmpty(copy.TableName)) copy.TableName = "Table" + data.Tables.Count;
            if (data.Tables.Contains(copy.TableName)) data.Tables.Remove(copy.TableName);
            data.Tables.Add(copy);
        }

        public void SetDataSource(DataSet set)
        {
            if (set == null) return;
            foreach (DataTable t in set.Tables) SetDataSource(t);
        }

        /// <summary>Puts the parameters and tables into the report. Tables go into the report's own DataSet when it has one.</summary>
        public XtraReport Fill(XtraReport rpt)
        {
            foreach (var p in paras)
                for (int i = 0; i < rpt.Parameters.Count; i++)
                    if (string.Equals(rpt.Parameters[i].Name, p.Key, StringComparison.OrdinalIgnoreCase))
                        rpt.Parameters[i].Value = p.Value;
            if (data.Tables.Count == 0) return rpt;
            if (rpt.DataSource is DataSet own)
            {
                foreach (DataTable t in data.Tables)
                {
                    if (!own.Tables.Contains(t.TableName)) { own.Tables.Add(t.Copy()); continue; }
                    DataTable target = own.Tables[t.TableName];
                    target.Clear();
                    foreach (DataRow r in t.Rows)
                    {
                        DataRow n = target.NewRow();
                        foreach (DataColumn c in t.Columns)
                            if (target.Columns.Contains(c.ColumnName)) n[c.ColumnName] = r[c];
                        target.Rows.Add(n);
                    }
                }
            }
            else
            {
                rpt.DataSource = data.Copy();
                if (string.IsNullOrEmpty(rpt.DataMember)) rpt.DataMember = data.Tables[data.Tables.Count - 1].TableName;
            }
            return rpt;
        }

        /// <summary>Fills the report and shows it in a modal preview.</summary>
        public void PrintPreviewDialogWithDefault(string layoutId, string title, object module, string user, Form parent, XtraReport rpt)
        {
            Fill(rpt);
            rpt.Name = title;
            rpt.ShowPreviewDialog();
        }

        /// <summary>
        /// Fills the report and prints it without a preview (returns what the printer made of it); with a record
        /// (HOSO), the printed form is then signed on the EMR server through record.KySoEMR(report, module, user).
        /// </summary>
        public string PrintWithDefault(string layoutId, string title, string user, object module, XtraReport rpt, int copies, string printer, Form parent = null, object hoso = null)
        {
            Fill(rpt);
            rpt.Name = layoutId;
            if (!string.IsNullOrEmpty(printer)) rpt.PrinterName = printer;
            string printed = null;
            for (int i = 0; i < Math.Max(1, copies); i++) printed = rpt.Print();
            if (hoso != null) ((dynamic)hoso).KySoEMR(rpt, module?.ToString(), user);
            return printed;
        }

        public string PrintWithDefault(string layoutId, string title, string user, object module, XtraReport rpt, Form parent, object hoso = null)
        {
            return PrintWithDefault(layoutId, title, user, module, rpt, 1, "", parent, hoso);
        }
    }
}
