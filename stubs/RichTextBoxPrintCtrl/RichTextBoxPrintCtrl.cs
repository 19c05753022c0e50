// Stand-in for the free RichTextBoxPrintCtrl control (namespace ExtendedRichTextBox; not served by any registry): a
// RichTextBox. The project only sets ReadOnly and BackColor on it; its printing is never called.
namespace ExtendedRichTextBox
{
    public class RichTextBoxPrintCtrl : System.Windows.Forms.RichTextBox { }
}
