// Stand-in for DevExpress.XtraLayout and DevExpress.XtraTab 17.1 (not served by any registry). LayoutControl is a
// panel: the designer code already places each control; the panel draws each visible item caption left of its control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool AllowHotTrack { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class EmptySpaceItem : BaseLayoutItem { }
    public class SimpleSeparator : BaseLayoutItem { }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
    }

    public class LayoutGroupItemCollection : List<BaseLayoutItem> { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
    }

    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public LayoutControlGroup Root { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Invalidate(); }

        private static IEnumerable<BaseLayoutItem> All(LayoutControlGroup g)
        {
            foreach (var i in g.Items) { yield return i; if (i is LayoutControlGroup sub) foreach (var j in All(sub)) yield return j; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Root == null) return;
            foreach (var item in All(Root).OfType<LayoutControlItem>().Where(i => i.TextVisible && !string.IsNullOrEmpty(i.Text) && i.Control != null && i.Control.Visible))
            {
                var size = TextRenderer.MeasureText(item.Text, Font);
                int width = item.TextAlignMode == TextAlignModeItem.AutoSize || item.TextSize.Width <= 0 ? size.Width : item.TextSize.Width;
                var c = item.Control;
                TextRenderer.DrawText(e.Graphics, item.Text, Font, new Point(c.Left - item.TextToControlDistance - width, c.Top + (c.Height - size.Height) / 2), ForeColor);
            }
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    /// <summary>
    /// This control derives from the WinForms TabControl, whereas the library's XtraTabControl does
    /// not, so tab drawing and events follow TabControl; SelectedTabPage gives null when the
    /// selected page is a plain TabPage rather than an XtraTabPage.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
