/*
 * Shows a form holding one grid, whose columns and editors InitializeComponent builds.
 */
using System.Windows.Forms;
namespace LORDELIX.BaoCao.xForms
{
    public partial class XtraForm2 : DevExpress.XtraEditors.XtraForm
    {
        public XtraForm2()
        {
            // Creates the grid, columns and editors; their fields stay null until this runs.
            InitializeComponent();
        }
    }
}
