// Stand-in for the Janus WinForms controls (Janus.Windows.UI.Dock): the panel manager of the main form, used only for
// its tabbed MDI: each MDI child of the form gets a tab on a strip above the MDI area and fills that area, and the
// tab of the active one is marked; clicking a tab activates its child. Docking panels are not made.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    public enum PanelVisualStyle { Standard, Office2003, Office2007, Office2010 }

    public class PanelPadding
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public class TabbedMdiSettings
    {
        public bool ShowCloseButton { get; set; }
        public PanelVisualStyle VisualStyle { get; set; }
    }

    public class UIPanelManager : Component, ISupportInitialize
    {
        ToolStrip tabs;
        Form form;

        public UIPanelManager(IContainer container) { if (container != null) container.Add(this); }

        public ContainerControl ContainerControl { get; set; }
        public bool TabbedMdi { get; set; }
        public PanelPadding PanelPadding { get; } = new PanelPadding();
        public TabbedMdiSettings TabbedMdiSettings { get; } = new TabbedMdiSettings();
        public PanelVisualStyle VisualStyle { get; set; }

        public void BeginInit() { }

        /// <summary>Puts the tab strip on the container form once the designer has set it up.</summary>
        public void EndInit()
        {
            form = ContainerControl as Form;
            if (!TabbedMdi || form == null || !form.IsMdiContainer || tabs != null) return;
            tabs = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Visible = false };
            form.Controls.Add(tabs);
            form.Controls.SetChildIndex(tabs, 0);   // docked last of the top bars: under the ribbon, over the MDI area
            form.MdiChildActivate += (s, e) => Sync();
        }

        void Sync()
        {
            foreach (Form child in form.MdiChildren)
            {
                if (TabOf(child) != null) continue;
                Form f = child;
                ToolStripButton tab = new ToolStripButton(f.Text) { Tag = f };
                tab.Click += (s, e) => f.Activate();
                f.TextChanged += (s, e) => tab.Text = f.Text;
                EventHandler remove = (s, e) => { tabs.Items.Remove(tab); tab.Dispose(); tabs.Visible = tabs.Items.Count > 0; };
                f.FormClosed += (s, e) => remove(s, e);
                f.Disposed += remove;   // a child disposed without closing goes too
                tabs.Items.Add(tab);
                f.FormBorderStyle = FormBorderStyle.None;
                f.Dock = DockStyle.Fill;
            }
            foreach (ToolStripItem i in tabs.Items) ((ToolStripButton)i).Checked = i.Tag == form.ActiveMdiChild;
            tabs.Visible = tabs.Items.Count > 0;
        }

        ToolStripItem TabOf(Form child)
        {
            foreach (ToolStripItem i in tabs.Items) if (i.Tag == child) return i;
            return null;
        }
    }
}
