using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using OTH.Common;

namespace OTH.CtrlDev
{
    public static class ClsXtraRPT
    {
        /// <summary>Reports laid out by id.</summary>
        public static class XtraV2
        {
            /// <summary>
            /// The report to print under this id: of the layouts offered (report → layout name), the default one
            /// ("Mặc định"), else the first; no other layout is kept here. It takes the title as its name.
            /// </summary>
            public static XtraReport LoadReport(string id, string title, string user, Module module, Dictionary<XtraReport, string> reports)
            {
                var pick = reports.FirstOrDefault(r => r.Value == "Mặc định");
                XtraReport report = pick.Key ?? reports.Keys.First();
                report.Name = title;
                return report;
            }
        }
    }
}
