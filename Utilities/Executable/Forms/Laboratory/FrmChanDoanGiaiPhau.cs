using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Danh mục chẩn đoán giải phẫu". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmChanDoanGiaiPhau : Form
    {
        public FrmChanDoanGiaiPhau(string maBVBH)
        {
            Name = "FrmChanDoanGiaiPhau";
            Text = "Danh mục chẩn đoán giải phẫu";
        }
    }
}
