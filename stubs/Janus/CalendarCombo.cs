// Stand-in for the Janus WinForms controls (Janus.Windows.CalendarCombo): the date box as a DateTimePicker. A null
// date from a binding (NULL in the table) shows an empty box, reads as DateTime.MinValue and goes back as NULL.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.CalendarCombo
{
    /// <summary>
    /// The empty state lives in the isNull flag, not in the picker: setting Value below MinDate
    /// sets the flag, and ShowFormat then blanks the box with a one-space custom format. The flag
    /// clears when the user picks a date while the box has focus. Binding handlers turn NULL into
    /// DateTime.MinValue on the way in and back into DBNull on the way out.
    /// </summary>
    public enum DateFormat { Short, Long, Custom, DDMMYYYY }
    public enum VisualStyle { Standard, Office2003, Office2007, Office2010 }

    public class DropDownCalendar
    {
        public string Name { get; set; }
        public VisualStyle VisualStyle { get; set; }
    }

    public class CalendarCombo : DateTimePicker
    {
        readonly List<Binding> bindings = new List<Binding>();
        DateFormat dateFormat = DateFormat.Short;
        string customFormat;
        bool isNull, readOnly;

        public CalendarCombo()
        {
            DataBindings.CollectionChanged += DataBindings_CollectionChanged;
        }

        public DropDownCalendar DropDownCalendar { get; } = new DropDownCalendar();
        public VisualStyle VisualStyle { get; set; }
        public VisualStyleManager VisualStyleManager { get; set; }
        public bool UseCompatibleTextRendering { get; set; }

        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Enabled = !value; } }

        public DateFormat DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; ShowFormat(); }
        }

        public new string CustomFormat
        {
            get { return customFormat; }
            set { customFormat = value; ShowFormat(); }
        }

        /// <summary>The date shown; DateTime.MinValue when the box is empty.</summary>
        public new DateTime Value
        {
            get { return isNull ? DateTime.MinValue : base.Value; }
            set
            {
                isNull = value < MinDate;
                if (!isNull) base.Value = value > MaxDate ? MaxDate : value;
                ShowFormat();
            }
        }

        void ShowFormat()
        {
            Format = dateFormat == DateFormat.Long ? DateTimePickerFormat.Long
                : dateFormat == DateFormat.Short ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            base.CustomFormat = isNull ? " " : dateFormat == DateFormat.DDMMYYYY ? "dd/MM/yyyy" : customFormat;
            if (isNull && Format != DateTimePickerFormat.Custom) Format = DateTimePickerFormat.Custom;
        }

        /// <summary>A date picked by the user fills an empty box.</summary>
        protected override void OnValueChanged(EventArgs e)
        {
            if (isNull && Focused) { isNull = false; ShowFormat(); }
            base.OnValueChanged(e);
        }

        void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            Binding b = e.Element as Binding;
            if (e.Action != CollectionChangeAction.Add || b == null || bindings.Contains(b)) return;
            bindings.Add(b);
            b.Format += (s, a) => { if (a.Value == null || a.Value == DBNull.Value) a.Value = DateTime.MinValue; };
            b.Parse += (s, a) => { if (a.Value is DateTime && (DateTime)a.Value == DateTime.MinValue) a.Value = DBNull.Value; };
        }
    }
}
