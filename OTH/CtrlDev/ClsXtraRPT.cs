using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DevExpress.XtraReports.UI;
using OTH.Common;

namespace OTH.CtrlDev
{
    public static class ClsXtraRPT
    {
        /// <summary>Reports laid out by id: the layout named "Mặc định" of the reports offered is the one used.</summary>
        public static class XtraV2
        {
            static readonly ConditionalWeakTable<XtraReport, string> titles = new ConditionalWeakTable<XtraReport, string>();

            /// <summary>
            /// The report to print under this id: of the layouts offered (report → layout name), the default one
            /// ("Mặc định"), else the first. No other layout is kept here. The title goes with the report to its viewer.
            /// </summary>
            public static XtraReport LoadReport(string id, string title, string user, Module module, Dictionary<XtraReport, string> reports)
            {
                var pick = reports.FirstOrDefault(r => r.Value == "Mặc định");
                XtraReport report = pick.Key ?? reports.Keys.First();
                titles.Remove(report);
                titles.Add(report, title);
                return report;
            }

            /// <summary>The title a report was loaded with ("" if none).</summary>
            public static string TitleOf(XtraReport report)
            {
                string t;
                return titles.TryGetValue(report, out t) ? t : "";
            }
        }
    }
}
