// Stand-in for DevExpress, written from this program's calls (KoujihiUchiwakeEdit main form).
// Bars: DevExpress.XtraBars. BarManager builds plain WinForms UI on its Form when EndInit runs
// (or when Form is set outside BeginInit/EndInit): the MainMenu bar becomes a MenuStrip (the form's
// MainMenuStrip), every other bar a ToolStrip. Clicking a created item, or BarItem.PerformClick(),
// raises ItemClick; BarItem.Enabled / Caption follow onto the created items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { Left, Top, Right, Bottom }

    [Flags]
    public enum BarCanDockStyle { Left = 1, Top = 2, Right = 4, Bottom = 8 }

    /// <summary>
    /// Carries no Item or Link in this stub, unlike DevExpress, whose ItemClickEventArgs exposes
    /// the clicked item and its link.
    /// </summary>
    public class ItemClickEventArgs : EventArgs { }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>Base of menu/toolbar commands.</summary>
    public class BarItem : Component
    {
        private string caption = string.Empty;
        private string hint = string.Empty;
        private bool enabled = true;
        internal readonly List<ToolStripItem> created = new List<ToolStripItem>();

        public event ItemClickEventHandler ItemClick;

        public BarManager Manager { get; internal set; }
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                foreach (var t in created)
                {
                    if (t is ToolStripButton && t.Image != null) continue;
                    t.Text = CaptionOrHint;
                }
            }
        }

        public string Hint
        {
            get { return hint; }
            set
            {
                hint = value ?? string.Empty;
                foreach (var t in created) t.ToolTipText = hint;
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (var t in created) t.Enabled = value;
            }
        }

        internal string CaptionOrHint
        {
            get { return string.IsNullOrEmpty(caption) ? hint : caption; }
        }

        /// <summary>Raises ItemClick as a user click would; does nothing while the item is disabled.</summary>
        public void PerformClick()
        {
            if (!enabled) return;
            var h = ItemClick;
            if (h != null) h((object)Manager ?? this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarStaticItem : BarItem { }

    /// <summary>A drop-down holding other items (a top-level menu).</summary>
    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    /// <summary>A link to an item in a bar or sub-menu; BeginGroup = separator before it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo : List<LinkPersistInfo> { }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A menu bar or toolbar.</summary>
    public class Bar
    {
        public string BarName { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public int DockRow { get; set; }
        public int DockCol { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        /// <summary>
        /// None of these options is read when the strips are built, while DevExpress applies them
        /// to the bar's layout and behaviour.
        /// </summary>
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    public class Bars : List<Bar> { }

    /// <summary>Gives each added item its Manager (the sender of ItemClick).</summary>
    public class BarItems : ItemCollection<BarItem>
    {
        private readonly BarManager owner;

        internal BarItems(BarManager owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = owner;
            base.InsertItem(index, item);
        }
    }

    public class BarDockControls : List<BarDockControl> { }

    /// <summary>Docking area of the bars. Layout only: the real strips are docked on the form, so this stays hidden.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            // Always hidden in this stub, unlike DevExpress, where the dock controls are the
            // visible areas that hold the docked bars.
            Visible = false;
            TabStop = false;
        }

        public BarManager Manager { get; set; }
    }

    public class BarControllerProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarControllerProperties PropertiesBar { get; } = new BarControllerProperties();

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Owns the bars and items and turns them into a MenuStrip / ToolStrips on Form.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private int initCount;
        private readonly List<ToolStrip> strips = new List<ToolStrip>();

        public BarManager()
        {
            Items = new BarItems(this);
        }

        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public Bar MainMenu { get; set; }
        public object Images { get; set; }
        public BarAndDockingController Controller { get; set; }
        public int MaxItemId { get; set; }

        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool CloseButtonAffectAllTabs { get; set; }
        public bool ShowFullMenus { get; set; }
        public bool UseF10KeyForMenu { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (initCount == 0) BuildUI();
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) BuildUI();
        }

        private void BuildUI()
        {
            RemoveUI();
            if (form == null) return;

            // Dock order: a control with a higher index in Controls is docked first (further out).
            // Toolbars: lowest DockRow nearest the menu.
            var toolbars = Bars.Where(b => b != MainMenu)
                .OrderBy(b => b.DockRow).ThenBy(b => b.DockCol).ToList();
            for (int i = toolbars.Count - 1; i >= 0; i--)
            {
                var strip = BuildToolBar(toolbars[i]);
                AddStrip(strip);
            }
            if (MainMenu != null)
            {
                var menu = new MenuStrip { Name = MainMenu.BarName, Text = MainMenu.Text, Dock = ToDock(MainMenu.DockStyle) };
                foreach (var link in MainMenu.LinksPersistInfo) AddMenuLink(menu.Items, link, true);
                AddStrip(menu);
                var f = form as Form;
                if (f != null) f.MainMenuStrip = menu;
            }
        }

        private void AddStrip(ToolStrip strip)
        {
            strips.Add(strip);
            form.Controls.Add(strip);
            strip.SendToBack();
        }

        private void RemoveUI()
        {
            foreach (var s in strips)
            {
                if (s.Parent != null) s.Parent.Controls.Remove(s);
                foreach (ToolStripItem t in AllItems(s.Items))
                {
                    var bi = t.Tag as BarItem;
                    if (bi != null) bi.created.Remove(t);
                }
                s.Dispose();
            }
            strips.Clear();
        }

        private static IEnumerable<ToolStripItem> AllItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem t in items)
            {
                yield return t;
                var dd = t as ToolStripDropDownItem;
                if (dd != null)
                    foreach (var c in AllItems(dd.DropDownItems)) yield return c;
            }
        }

        private static DockStyle ToDock(BarDockStyle s)
        {
            switch (s)
            {
                case BarDockStyle.Bottom: return DockStyle.Bottom;
                case BarDockStyle.Left: return DockStyle.Left;
                case BarDockStyle.Right: return DockStyle.Right;
                default: return DockStyle.Top;
            }
        }

        private ToolStrip BuildToolBar(Bar bar)
        {
            var strip = new ToolStrip { Name = bar.BarName, Text = bar.Text, Dock = ToDock(bar.DockStyle), GripStyle = ToolStripGripStyle.Hidden };
            foreach (var link in bar.LinksPersistInfo)
            {
                if (link.Item == null) continue;
                if (link.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                var sub = link.Item as BarSubItem;
                if (sub != null)
                {
                    var dd = new ToolStripDropDownButton(sub.CaptionOrHint);
                    Bind(dd, sub);
                    foreach (var child in sub.LinksPersistInfo) AddMenuLink(dd.DropDownItems, child, false);
                    strip.Items.Add(dd);
                    continue;
                }
                var button = new ToolStripButton();
                var image = GetImage(link.Item);
                if (image != null)
                {
                    button.Image = image;
                    button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
                else
                {
                    button.Text = link.Item.CaptionOrHint;
                    button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
                Bind(button, link.Item);
                strip.Items.Add(button);
            }
            return strip;
        }

        private void AddMenuLink(ToolStripItemCollection target, LinkPersistInfo link, bool topLevel)
        {
            if (link.Item == null) return;
            if (link.BeginGroup && target.Count > 0 && !topLevel) target.Add(new ToolStripSeparator());
            var mi = new ToolStripMenuItem(link.Item.CaptionOrHint);
            var image = GetImage(link.Item);
            if (image != null) mi.Image = image;
            Bind(mi, link.Item);
            var sub = link.Item as BarSubItem;
            if (sub != null)
                foreach (var child in sub.LinksPersistInfo) AddMenuLink(mi.DropDownItems, child, false);
            target.Add(mi);
        }

        private static void Bind(ToolStripItem t, BarItem item)
        {
            t.Name = item.Name;
            t.Tag = item;
            t.Enabled = item.Enabled;
            if (!string.IsNullOrEmpty(item.Hint)) t.ToolTipText = item.Hint;
            item.created.Add(t);
            if (!(item is BarSubItem)) t.Click += (s, e) => item.PerformClick();
        }

        private Image GetImage(BarItem item)
        {
            int index = item.ImageOptions.ImageIndex;
            var list = Images as ImageList;
            if (list == null || index < 0) return null;
            try
            {
                return index < list.Images.Count ? list.Images[index] : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) RemoveUI();
            base.Dispose(disposing);
        }
    }
}
