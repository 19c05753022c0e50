using System;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Mẫu xét nghiệm". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhMauXN : Form
    {
        public FrmCauHinhMauXN(string maBVBH)
        {
            Name = "FrmCauHinhMauXN";
            Text = "Mẫu xét nghiệm";
        }
    }
}
