// Stand-in for DevExpress.XtraBars (ribbon, bar items, Docking2010 document manager) 17.1, not served by any
// registry: the ribbon is a tab control with one page per ribbon page, a group box per page group and a button per
// item link; a click raises the item's ItemClick. The document manager keeps the designer's settings only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public RibbonItemStyles RibbonStyle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }
    }

    public class BarButtonItem : BarItem { }
    public class BarHeaderItem : BarItem { }
    public class BarItems : List<BarItem> { }
    /// <summary>
    /// Links here are the items themselves, so a page group holds BarItem objects directly;
    /// DevExpress wraps each added item in a BarItemLink that it returns.
    /// </summary>
    public class BarItemLinkCollection : List<BarItem> { }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013 }
    public enum ShowPageHeadersMode { Default, Show, ShowOnMultiplePages, Hide }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonQuickAccessToolbar { public bool ShowCustomizeItem { get; set; } }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Image Glyph { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }
    public class RibbonPageGroupCollection : List<RibbonPageGroup> { }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }
    public class RibbonPageCollection : List<RibbonPage> { }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly ToolStrip header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private RibbonPage selected;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(tabs);
            Controls.Add(header);
        }

        public BarItem ExpandCollapseItem { get; } = new BarButtonItem();
        public BarItems Items { get; } = new BarItems();
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        /// <summary>
        /// These style and toolbar settings are only stored: page headers always show as tabs, and
        /// no application button or quick access toolbar is drawn, whereas DevExpress applies each
        /// of them.
        /// </summary>
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public RibbonPage SelectedPage
        {
            get { return selected; }
            set { selected = value; int i = Pages.IndexOf(value); if (i >= 0 && i < tabs.TabPages.Count) tabs.SelectedIndex = i; }
        }

        void ISupportInitialize.BeginInit() { }

        /// <summary>Builds the tabs, groups and buttons from the pages the designer code filled.</summary>
        void ISupportInitialize.EndInit()
        {
            // Pages, groups and links become controls only here, so any added after EndInit stay
            // unseen in this stub; DevExpress's ribbon shows changes to its pages and links as
            // they are made.
            header.Items.Clear();
            foreach (var item in PageHeaderItemLinks)
            {
                header.Items.Add(new ToolStripButton(item.Caption, item.ImageOptions.Image, (s, e) => item.PerformClick()) { Alignment = ToolStripItemAlignment.Right });
            }
            tabs.TabPages.Clear();
            foreach (var page in Pages)
            {
                var tab = new TabPage(page.Text);
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (var group in page.Groups)
                {
                    var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Height = 100 };
                    var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MaximumSize = new Size(0, 84) };
                    foreach (var item in group.ItemLinks)
                    {
                        bool large = (item.RibbonStyle & RibbonItemStyles.Large) != 0;
                        var button = new Button
                        {
                            Text = item.Caption, Image = large ? item.ImageOptions.LargeImage ?? item.ImageOptions.Image : item.ImageOptions.Image, FlatStyle = FlatStyle.Flat,
                            TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText, AutoSize = true,
                            ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft
                        };
                        button.FlatAppearance.BorderSize = 0;
                        button.Click += (s, e) => item.PerformClick();
                        buttons.Controls.Add(button);
                    }
                    box.Controls.Add(buttons);
                    flow.Controls.Add(box);
                }
                tab.Controls.Add(flow);
                tabs.TabPages.Add(tab);
            }
            if (selected != null) SelectedPage = selected;
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseView : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class DockingContainer { public object Element { get; set; } }

    public class TabbedView : Views.BaseView
    {
        public TabbedView(IContainer container) { container?.Add(this); }
        public DockingContainer RootContainer { get; } = new DockingContainer();
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class ViewCollection : List<Views.BaseView> { }

    /// <summary>Shows the MDI children as ordinary MDI windows of MdiParent.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        public DocumentManager(IContainer container) { container?.Add(this); }
        /// <summary>
        /// MdiParent and View are only kept as set; nothing here arranges the children as tabbed
        /// documents, which DevExpress's TabbedView does.
        /// </summary>
        public Form MdiParent { get; set; }
        public Views.BaseView View { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
