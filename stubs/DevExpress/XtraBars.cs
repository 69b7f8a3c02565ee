// Stand-in for DevExpress XtraBars (not served by any registry here): bar items are components that
// raise ItemClick; the ribbon shows its pages as tabs, each group as a box of buttons, sub-items as
// drop-down menus and the gallery as a row of image buttons with a drop-down of all items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public class BarItem : Component
    {
        private bool enabled = true;
        private string caption = string.Empty;
        internal readonly List<ToolStripItem> MenuItems = new List<ToolStripItem>();
        internal readonly List<Control> Views = new List<Control>();

        public string Name { get; set; }
        public object Tag { get; set; }
        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value; foreach (Control c in Views) c.Text = value; foreach (ToolStripItem m in MenuItems) m.Text = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; foreach (Control c in Views) c.Enabled = value; foreach (ToolStripItem m in MenuItems) m.Enabled = value; }
        }

        /// <summary>Raises ItemClick, as a click on any of the item's links does.</summary>
        public void PerformClick()
        {
            if (enabled && ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }

        /// <summary>The control that shows this item inside a ribbon group.</summary>
        internal virtual Control CreateView()
        {
            Button b = new Button();
            b.Text = caption;
            b.AutoSize = true;
            b.Enabled = enabled;
            b.Click += (s, e) => PerformClick();
            Views.Add(b);
            return b;
        }

        /// <summary>The entry that shows this item inside a menu.</summary>
        internal ToolStripItem CreateMenuItem()
        {
            ToolStripMenuItem m = new ToolStripMenuItem(caption);
            m.Enabled = enabled;
            m.Click += (s, e) => PerformClick();
            MenuItems.Add(m);
            return m;
        }
    }

    public class BarButtonItem : BarItem { }

    // Types the code only declares.
    public class BarLargeButtonItem : BarButtonItem { }
    public class BarStaticItem : BarItem { }
    public class BarEditItem : BarItem { }
    public class BarButtonGroup : BarItem { }
    public class PopupControlContainer : Panel { }

    public class BarCheckItem : BarItem { }

    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    public class BarItemLinkCollection : List<BarItemLink>
    {
        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            base.Add(link);
            return link;
        }

        internal void FillMenu(ToolStripItemCollection menu)
        {
            foreach (BarItemLink link in this) menu.Add(link.Item.CreateMenuItem());
        }
    }

    /// <summary>An item whose links drop down as a menu.</summary>
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection links = new BarItemLinkCollection();
        public BarItemLinkCollection ItemLinks { get { return links; } }

        internal override Control CreateView()
        {
            Button b = (Button)base.CreateView();
            b.Text = Caption + " ▼";
            ContextMenuStrip menu = new ContextMenuStrip();
            b.Click += (s, e) => { if (menu.Items.Count == 0) links.FillMenu(menu.Items); menu.Show(b, new Point(0, b.Height)); };
            return b;
        }
    }

    public class BarItems : List<BarItem>
    {
        // check: the callers pass false.
        public BarCheckItem CreateCheckItem(string caption, bool check)
        {
            BarCheckItem item = new BarCheckItem();
            item.Caption = caption;
            Add(item);
            return item;
        }
    }

    public class PopupMenu : Component
    {
        private readonly BarItemLinkCollection links = new BarItemLinkCollection();
        private readonly ContextMenuStrip menu = new ContextMenuStrip();
        public PopupMenu(IContainer container) { container.Add(this); }
        public BarItemLinkCollection ItemLinks { get { return links; } }
        public RibbonControl Ribbon { get; set; }
        public string Name { get; set; }

        public void ShowPopup(Control owner, Point p)
        {
            if (menu.Items.Count == 0) links.FillMenu(menu.Items);
            menu.Show(owner, p);
        }
    }

    /// <summary>A ribbon item that shows a gallery of image items.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        private readonly InRibbonGallery gallery = new InRibbonGallery();
        public InRibbonGallery Gallery { get { return gallery; } }

        internal override Control CreateView()
        {
            FlowLayoutPanel p = new FlowLayoutPanel();
            p.AutoSize = true;
            p.WrapContents = false;
            p.HandleCreated += (s, e) => gallery.FillRow(p);
            Views.Add(p);
            return p;
        }
    }
}
