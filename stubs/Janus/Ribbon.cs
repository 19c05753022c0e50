// Stand-in for the Janus WinForms controls (Janus.Windows.Ribbon): the ribbon, its tabs, groups and commands, the
// control-box menu and the status bar, drawn with ToolStrips. A tab is a button of the top strip, the control-box
// menu its first (drop-down) button; the selected tab shows its groups, each a box of command buttons. A command
// fires Click only while it is enabled and visible; Text, Icon, Enabled and Visible show at once where it stands.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.Ribbon
{
    /// <summary>
    /// Every change to the tabs, the groups or their commands calls Ribbon.Rebuild, which does
    /// nothing until EndInit or OnCreateControl has built the ribbon once. After that, each Build
    /// disposes all strip items and tab pages and makes them anew. Each CommandBase keeps the items
    /// made for it and prunes the disposed ones on its next Sync, so a property set after a rebuild
    /// reaches only the live items. Height is remembered in expandedHeight so that Minimized can
    /// shrink the ribbon to its tab strip and later restore it.
    /// </summary>
    public enum CommandSizeStyle { Default, Small, Large }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(CommandBase command) { Command = command; }
        public CommandBase Command { get; }
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    /// <summary>A command: shown by one ToolStrip item wherever it stands (ribbon group, control-box menu, status bar).</summary>
    public abstract class CommandBase
    {
        readonly List<ToolStripItem> items = new List<ToolStripItem>();
        string text = "";
        Icon icon;
        Image image;
        bool visible = true, enabled = true;

        public string Key { get; set; }
        public string Name { get; set; }
        public SuperTipSettings SuperTipSettings { get; } = new SuperTipSettings();
        public string Text { get { return text; } set { text = value ?? ""; Sync(); } }
        public Icon Icon { get { return icon; } set { icon = value; image = value == null ? null : value.ToBitmap(); Sync(); } }
        public bool Visible { get { return visible; } set { visible = value; Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Sync(); } }

        public event CommandEventHandler Click;

        /// <summary>Clicks the command as the user does: nothing happens while it is disabled or hidden.</summary>
        public void PerformClick()
        {
            if (enabled && visible && Click != null) Click(this, new CommandEventArgs(this));
        }

        /// <summary>A new item showing this command, in a menu or on a strip.</summary>
        internal ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem item = NewItem(inMenu);
            item.Click += (s, e) => PerformClick();
            items.Add(item);
            Apply(item);
            return item;
        }

        protected virtual ToolStripItem NewItem(bool inMenu)
        {
            if (inMenu) return new ToolStripMenuItem();
            return new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        protected virtual void Apply(ToolStripItem item)
        {
            item.Text = text;
            item.Image = image;
            item.Available = visible;
            item.Enabled = enabled;
        }

        protected void Sync()
        {
            items.RemoveAll(i => i.IsDisposed);
            foreach (ToolStripItem item in items) Apply(item);
        }
    }

    public class ButtonCommand : CommandBase { }

    public class DropDownCommand : CommandBase { }

    /// <summary>A panel of the status bar: a label of fixed Width.</summary>
    public class StatusBarPanel : CommandBase
    {
        int width = 100;
        public int Width { get { return width; } set { width = value; Sync(); } }
        public CommandSizeStyle SizeStyle { get; set; }

        protected override ToolStripItem NewItem(bool inMenu)
        {
            return new ToolStripStatusLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft };
        }

        protected override void Apply(ToolStripItem item)
        {
            base.Apply(item);
            item.Width = width;
        }
    }

    /// <summary>Commands in order; the owner is told when the list changes.</summary>
    public class CommandCollection : Collection<CommandBase>
    {
        readonly Action changed;
        internal CommandCollection(Action changed) { this.changed = changed; }

        public void AddRange(CommandBase[] commands) { foreach (CommandBase c in commands) Add(c); }

        protected override void InsertItem(int index, CommandBase item) { base.InsertItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void SetItem(int index, CommandBase item) { base.SetItem(index, item); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    /// <summary>The menu of the ribbon's control box (the first button of its strip).</summary>
    public class ControlBoxMenu
    {
        internal ControlBoxMenu(Ribbon ribbon) { LeftCommands = new CommandCollection(ribbon.Rebuild); }
        public CommandCollection LeftCommands { get; }
        public SuperTipSettings SuperTipSettings { get; } = new SuperTipSettings();
    }

    public class SuperTipComponent
    {
        public int AutoPopDelay { get; set; }
        public Font Font { get; set; }
        public ImageList ImageList { get; set; }
    }

    /// <summary>A group of commands on a tab, shown as a box titled Text.</summary>
    public class RibbonGroup
    {
        bool visible = true;
        string text = "";
        internal RibbonTab Tab;
        internal GroupBox Box;

        public RibbonGroup() { Commands = new CommandCollection(() => { if (Tab != null && Tab.Ribbon != null) Tab.Ribbon.Rebuild(); }); }

        public CommandCollection Commands { get; }
        public string Key { get; set; }
        public string Name { get; set; }
        public SuperTipSettings SuperTipSettings { get; } = new SuperTipSettings();
        public SuperTipSettings DialogButtonSuperTipSettings { get; } = new SuperTipSettings();
        public string Text { get { return text; } set { text = value ?? ""; if (Box != null) Box.Text = text; } }
        public bool Visible { get { return visible; } set { visible = value; if (Box != null) Box.Visible = value; } }

        /// <summary>Makes the box as wide as its caption and its visible commands (an icon over a line of text each).</summary>
        internal void Fit()
        {
            if (Box == null || Box.Controls.Count == 0) return;
            int width = TextRenderer.MeasureText(text, Box.Font).Width;
            int commands = 0;
            foreach (ToolStripItem item in ((ToolStrip)Box.Controls[0]).Items)
                if (item.Available) commands += Math.Max(TextRenderer.MeasureText(item.Text, item.Font).Width, 32) + item.Padding.Horizontal + item.Margin.Horizontal + 6;
            Box.Width = Math.Max(width, commands) + 12;
        }
    }

    public class RibbonGroupCollection : Collection<RibbonGroup>
    {
        readonly RibbonTab tab;
        internal RibbonGroupCollection(RibbonTab tab) { this.tab = tab; }

        public void AddRange(RibbonGroup[] groups) { foreach (RibbonGroup g in groups) Add(g); }

        protected override void InsertItem(int index, RibbonGroup item) { item.Tab = tab; base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void SetItem(int index, RibbonGroup item) { item.Tab = tab; base.SetItem(index, item); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
        void Changed() { if (tab.Ribbon != null) tab.Ribbon.Rebuild(); }
    }

    /// <summary>A tab of the ribbon: a button of its strip that shows the tab's groups.</summary>
    public class RibbonTab
    {
        bool visible = true, enabled = true;
        string text = "";
        internal Ribbon Ribbon;
        internal ToolStripButton Button;
        internal Control Page;

        public RibbonTab() { Groups = new RibbonGroupCollection(this); }

        public RibbonGroupCollection Groups { get; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; if (Button != null) Button.Text = text; } }
        public bool Visible { get { return visible; } set { visible = value; if (Ribbon != null) Ribbon.Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; if (Ribbon != null) Ribbon.Sync(); } }
    }

    public class RibbonTabCollection : Collection<RibbonTab>
    {
        readonly Ribbon ribbon;
        internal RibbonTabCollection(Ribbon ribbon) { this.ribbon = ribbon; }

        public void AddRange(RibbonTab[] tabs) { foreach (RibbonTab t in tabs) Add(t); }

        protected override void InsertItem(int index, RibbonTab item) { item.Ribbon = ribbon; base.InsertItem(index, item); ribbon.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); ribbon.Rebuild(); }
        protected override void SetItem(int index, RibbonTab item) { item.Ribbon = ribbon; base.SetItem(index, item); ribbon.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); ribbon.Rebuild(); }
    }

    /// <summary>The ribbon, docked at the top of its form: a strip of tabs over the groups of the selected tab.</summary>
    public class Ribbon : Control, ISupportInitialize
    {
        readonly ToolStrip strip;
        readonly Panel body;
        bool initializing, built, minimized, dropped;
        int expandedHeight = 146;
        RibbonTab selected;

        public Ribbon()
        {
            Tabs = new RibbonTabCollection(this);
            ControlBoxMenu = new ControlBoxMenu(this);
            strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            body = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.ControlLightLight };
            Controls.Add(body);
            Controls.Add(strip);
            Dock = DockStyle.Top;
            Height = expandedHeight;
        }

        public RibbonTabCollection Tabs { get; }
        public ControlBoxMenu ControlBoxMenu { get; }
        public SuperTipComponent SuperTipComponent { get; } = new SuperTipComponent();
        public bool EnableGlassEffect { get; set; }
        public bool ShowCustomizeButton { get; set; }

        /// <summary>A minimized ribbon shows only its tabs; clicking one shows its groups until a command is clicked.</summary>
        public bool Minimized
        {
            get { return minimized; }
            set
            {
                // Saves the full height only on the first switch into minimized, and not while a
                // tab is dropped open, so the restored height is the expanded one.
                if (value && !minimized && !dropped) expandedHeight = Height;
                minimized = value;
                dropped = false;
                ShowBody(!value);
            }
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            built = true;
            Build();
        }

        protected override void OnCreateControl()
        {
            if (!built) { built = true; Build(); }
            base.OnCreateControl();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // While minimized or dropped, resizes come from ShowBody and are not recorded; only a
            // height set while expanded becomes the height to restore.
            if (!minimized && (specified & BoundsSpecified.Height) != 0) expandedHeight = height;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>Builds the strip and the tab pages again after a tab, group or command was added or removed.</summary>
        internal void Rebuild()
        {
            if (built && !initializing) Build();
        }

        void Build()
        {
            SuspendLayout();
            // The items are copied into a list before disposing them, because disposing a
            // ToolStripItem removes it from the collection being enumerated.
            foreach (ToolStripItem i in new List<ToolStripItem>(ItemsOf(strip))) i.Dispose();
            foreach (Control c in new List<Control>(ControlsOf(body))) c.Dispose();
            strip.Items.Clear();
            body.Controls.Clear();

            ToolStripDropDownButton menu = new ToolStripDropDownButton("≡") { ShowDropDownArrow = false, Font = new Font(strip.Font, FontStyle.Bold) };
            foreach (CommandBase c in ControlBoxMenu.LeftCommands) menu.DropDownItems.Add(c.CreateItem(true));
            strip.Items.Add(menu);

            foreach (RibbonTab t in Tabs)
            {
                t.Button = new ToolStripButton(t.Text);
                t.Button.Click += (s, e) => Select(t);
                strip.Items.Add(t.Button);

                FlowLayoutPanel page = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true, Visible = false };
                foreach (RibbonGroup g in t.Groups)
                {
                    ToolStrip commands = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false, RenderMode = ToolStripRenderMode.System, ImageScalingSize = new Size(32, 32), BackColor = SystemColors.ControlLightLight };
                    g.Box = new GroupBox { Text = g.Text, Visible = g.Visible, Margin = new Padding(2, 0, 2, 0), BackColor = SystemColors.ControlLightLight };
                    // The height is at least 60, so a small expandedHeight still leaves the box
                    // usable. Example: with the default 146 and a 25-pixel strip, the box is 97
                    // high.
                    g.Box.Height = Math.Max(expandedHeight - strip.Height - 24, 60);   // room for the scroll bar of a crowded tab
                    g.Box.Controls.Add(commands);
                    foreach (CommandBase c in g.Commands)
                    {
                        ToolStripItem item = c.CreateItem(false);
                        item.Click += (s, e) => Collapse();
                        item.AvailableChanged += (s, e) => g.Fit();
                        item.TextChanged += (s, e) => g.Fit();
                        commands.Items.Add(item);
                    }
                    g.Fit();
                    page.Controls.Add(g.Box);
                }
                t.Page = page;
                body.Controls.Add(page);
            }
            // Drops a selection whose tab was removed, so that Sync picks the first visible tab
            // instead.
            if (!Tabs.Contains(selected)) selected = null;
            Sync();
            ResumeLayout(true);
        }

        static IEnumerable<ToolStripItem> ItemsOf(ToolStrip s) { foreach (ToolStripItem i in s.Items) yield return i; }
        static IEnumerable<Control> ControlsOf(Control c) { foreach (Control x in c.Controls) yield return x; }

        /// <summary>Shows which tabs are visible and enabled, and the groups of the selected one.</summary>
        internal void Sync()
        {
            if (!built) return;
            if (selected != null && !selected.Visible) selected = null;
            foreach (RibbonTab t in Tabs)
            {
                if (t.Button == null) continue;
                t.Button.Available = t.Visible;
                t.Button.Enabled = t.Enabled;
                // The first visible tab in order becomes the selection when there is none or when
                // the selected tab was hidden.
                if (selected == null && t.Visible) selected = t;
            }
            foreach (RibbonTab t in Tabs)
            {
                if (t.Button == null) continue;
                t.Button.Checked = t == selected;
                t.Page.Visible = t == selected;
                t.Page.Enabled = t.Enabled;
            }
        }

        void Select(RibbonTab tab)
        {
            selected = tab;
            Sync();
            if (minimized) { dropped = true; ShowBody(true); }
        }

        void Collapse()
        {
            if (minimized && dropped) { dropped = false; ShowBody(false); }
        }

        void ShowBody(bool show)
        {
            body.Visible = show;
            Height = show ? expandedHeight : strip.Height + 1;
        }
    }

    /// <summary>The status bar at the bottom of the form: the left panels, then the right panels at its right end.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            LeftPanelCommands = new CommandCollection(Build);
            RightPanelCommands = new CommandCollection(Build);
            Dock = DockStyle.Bottom;
            SizingGrip = false;
        }

        public CommandCollection LeftPanelCommands { get; }
        public CommandCollection RightPanelCommands { get; }
        public SuperTipComponent SuperTipComponent { get; } = new SuperTipComponent();
        public Size ImageSize { get { return ImageScalingSize; } set { ImageScalingSize = value; } }
        public Color Office2007CustomColor { get; set; }
        public bool ShowToolTips { get { return ShowItemToolTips; } set { ShowItemToolTips = value; } }
        public bool UseCompatibleTextRendering { get; set; }

        IEnumerable<ToolStripItem> ItemsOf() { foreach (ToolStripItem i in Items) yield return i; }

        void Build()
        {
            foreach (ToolStripItem i in new List<ToolStripItem>(ItemsOf())) i.Dispose();
            Items.Clear();
            foreach (CommandBase c in LeftPanelCommands) Items.Add(c.CreateItem(false));
            Items.Add(new ToolStripStatusLabel { Spring = true });
            foreach (CommandBase c in RightPanelCommands) Items.Add(c.CreateItem(false));
        }
    }
}
