// Stand-in for DevExpress.XtraEditors 17.1 (not served by any registry): editors built on WinForms controls
// (TextBox, DateTimePicker, Button, Label, Panel, GroupBox) with the Properties bags the designer code sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Ellipsis, Close, Delete, OK, Plus, Minus }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButtonImageOptions { public Image Image { get; set; } }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// Width, enabled, visible and isLeft are dropped here, where DevExpress applies each to
        /// the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions)
        { Kind = kind; Caption = caption; ImageOptions = imageOptions; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption) { }
        public string FieldName { get; }
        public string Caption { get; }
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; an editor control that owns them applies the ones WinForms has (ReadOnly, MaxLength).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        internal Control Owner;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Apply(); } }
        internal virtual void Apply()
        {
            // A read-only editor that is not a text box is disabled here, so it greys out and
            // takes no focus; DevExpress keeps a read-only editor enabled and only blocks changes.
            if (Owner is TextBoxBase box) box.ReadOnly = readOnly;
            else if (Owner != null) Owner.Enabled = !readOnly;
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Apply(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        public int MaxLength { get { return maxLength; } set { maxLength = value; Apply(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        /// <summary>
        /// The mask is only stored; typed text is not checked or shaped by EditMask, as
        /// DevExpress's masked editors do.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        internal override void Apply()
        {
            base.Apply();
            if (Owner is TextBoxBase box) box.MaxLength = maxLength > 0 ? maxLength : 32767;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    /// <summary>What an editor's StyleController names (here: a layout control); appearance only.</summary>
    public interface IStyleController { }

    public class LabelControl : Label { }

    public class PanelControl : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new AutoSizeMode AutoSizeMode { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font; }
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button owner;
        internal SimpleButtonImageOptions(Button owner) { this.owner = owner; }
        public Image Image
        {
            get { return owner.Image; }
            set { owner.Image = value; owner.ImageAlign = ContentAlignment.MiddleLeft; owner.TextImageRelation = TextImageRelation.ImageBeforeText; }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }
        public SimpleButtonImageOptions ImageOptions { get; }
        public IStyleController StyleController { get; set; }
    }

    /// <summary>A text box with EditValue (bindable by that name) and a Properties bag.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit() { Properties.Owner = this; }
        public virtual RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public IStyleController StyleController { get; set; }
        public event EventHandler EditValueChanged;
        /// <summary>
        /// Reading EditValue always gives the shown text as a string, so a number or date set here
        /// comes back formatted; DevExpress's EditValue returns the object assigned.
        /// </summary>
        public virtual object EditValue { get { return Text; } set { Text = value == null || value == DBNull.Value ? "" : Properties.DisplayFormat.Format(value); } }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
    }

    /// <summary>A date picker; EditValue is the DateTime shown (null shows an empty box).</summary>
    public class DateEdit : DateTimePicker
    {
        private bool empty = true;
        public DateEdit()
        {
            Properties.Owner = this;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = " ";
        }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public IStyleController StyleController { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return empty ? null : (object)Value; }
            set
            {
                empty = value == null || value == DBNull.Value || (value is string s && s.Trim().Length == 0);
                if (!empty) Value = Convert.ToDateTime(value);
                ShowFormat();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowFormat()
        {
            var f = Properties.DisplayFormat.FormatString;
            // With no display format the date shows as dd/MM/yyyy here, not in the current
            // culture's short date pattern as in DevExpress.
            CustomFormat = empty ? " " : string.IsNullOrEmpty(f) ? "dd/MM/yyyy" : f;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (empty && Focused) { empty = false; ShowFormat(); }
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider { internal class Namespace { } }
