/*
 * Opens the paraclinical ordering form for the patient code and record code given as the first two
 * arguments.
 */
using System.Windows.Forms;
using LORDELIX.CLS;

namespace LORDELIX.Example
{
    static partial class Program
    {
        [Job("cls", "<mabn> <maba>: 012 order paraclinical tests for the inpatient and send them to the EMR channel")]
        static void ChiDinhCLS(string[] a)
        {
            Application.Run(new xfrmCLS(a[0], a[1]));
        }
    }
}
