/*
 * Hosts the vital-signs sheet control in a form; when the control is disposed its handler closes
 * the host, which ends Application.Run.
 */
using System.Windows.Forms;
using InputUtilities.EMR.xForms;

namespace LORDELIX.Example
{
    static partial class Program
    {
        [Job("vital-signs", "<mabn> <maba> <makb> [account]: 004 vital-signs sheet of an inpatient stay; 'In ấn' previews its sheets of 9 rows")]
        static void VitalSigns(string[] a)
        {
            var ctl = new xfrm25NoitruYHCT_05CNSong(a[0], a[1], a[2], a.Length > 3 ? a[3] : "") { Dock = DockStyle.Fill };
            var host = new Form { Text = "Phiếu theo dõi chức năng sống", Width = 960, Height = 700 };
            host.Controls.Add(ctl);
            ctl.Disposed += (s, e) => host.Close();
            Application.Run(host);
        }
    }
}
