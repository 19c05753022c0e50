/*
 * Rewrites the text of a report table cell or label as it prints: zero or unparseable numbers are
 * blanked, and other numbers have dots and commas swapped. The Dispose override releases the
 * components container before the base report is disposed.
 */
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace LORDELIX.BaoCao.xReports
{
    public partial class xtraPhieuKBCB01_2The : XtraReport
    {
        void ChangeCommaToDot(object sender, PrintEventArgs e)
        {
            string textValue="";
            // The type test is exact, so a subclass of either control is not matched and its text
            // is left unchanged.
            if (sender.GetType() == typeof(XRTableCell))
            {
                textValue = ((XRTableCell)sender).Text;
            }
            else if(sender.GetType() == typeof(XRLabel)) {
                textValue=string.Format("{0:#.#,00}",((XRLabel)sender).Text);
            }
            decimal resultParsed = 0;
            try {
                // A failed parse leaves resultParsed at 0, so text that is not a number is blanked
                // like a true zero.
                decimal.TryParse(textValue, out resultParsed);
                if (resultParsed == 0)
                {
                    if (sender.GetType() == typeof(XRTableCell))
                        ((XRTableCell)sender).Text = "";
                    else if (sender.GetType() == typeof(XRLabel))
                        ((XRLabel)sender).Text = "";
                }
                else {
                    // Dots are parked as "+" so they are not merged with the commas, e.g.
                    // "1.234,50" becomes "1+234,50", then "1+234.50", then "1,234.50".
                    string parked = textValue.Replace(".", "+");
                    string commasToDots = parked.Replace(",", ".");
                    string swapped = commasToDots.Replace("+", ",");
                    ((XRControl)sender).Text = swapped;
                }    
                
            } catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
