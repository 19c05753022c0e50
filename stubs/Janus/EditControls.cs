// Stand-in for the Janus WinForms controls (Janus.Windows.GridEX.EditControls and Janus.Windows.EditControls): the
// edit boxes, combos, buttons, check boxes and group box, each the WinForms control it resembles plus the members the
// code sets on it. ReadOnly on a combo disables it. The visual-style manager is kept, not drawn.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Janus.Windows.Common;
using Janus.Windows.GridEX;

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBase : TextBox
    {
        public VisualStyleManager VisualStyleManager { get; set; }
    }

    public class EditBox : EditBase { }

    /// <summary>A box for a whole number; Up and Down step it.</summary>
    public class IntegerUpDown : EditBase
    {
        public int Value
        {
            get { int v; return int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out v) ? v : 0; }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                Value += e.KeyCode == Keys.Up ? 1 : -1;
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>A box for a number; Value is the number typed (0 when there is none).</summary>
    public class NumericEditBox : EditBase
    {
        public object Value
        {
            get { decimal v; return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out v) ? v : 0m; }
            set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }
    }

    /// <summary>A drop-down list of the rows of DataSource, showing DisplayMember and giving ValueMember.</summary>
    public class MultiColumnCombo : ComboBox
    {
        bool readOnly;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Enabled = !value; } }
    }
}

namespace Janus.Windows.EditControls
{
    public class UIButton : Button { }

    public class UICheckBox : CheckBox
    {
        public VisualStyleManager VisualStyleManager { get; set; }
    }

    public class UIRadioButton : RadioButton
    {
        public VisualStyleManager VisualStyleManager { get; set; }
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public VisualStyleManager VisualStyleManager { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>An item of a UIComboBox; the combo shows its Text.</summary>
    public class UIComboBoxItem
    {
        public string Text { get; set; }
        public bool IsSeparator { get; set; }
        public GridEXFormatStyle FormatStyle { get; } = new GridEXFormatStyle();
        public override string ToString() { return Text ?? ""; }
    }

    /// <summary>A combo box of UIComboBoxItems (Items.AddRange) or of the rows of DataSource.</summary>
    public class UIComboBox : ComboBox
    {
        public VisualStyleManager VisualStyleManager { get; set; }
        bool readOnly;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Enabled = !value; } }

        // Mono raises no TextChanged when an item is chosen again after SelectedIndex -1 emptied the text
        string raised = "";
        protected override void OnTextChanged(EventArgs e) { raised = Text; base.OnTextChanged(e); }
        protected override void OnSelectedIndexChanged(EventArgs e) { if (Text != raised) OnTextChanged(e); base.OnSelectedIndexChanged(e); }
    }
}
