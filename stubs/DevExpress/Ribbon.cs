// Stand-in for the DevExpress ribbon and gallery (not served by any registry here): the ribbon is a
// strip with an application button and one tab per page; galleries hold groups of items and raise
// InitDropDownGallery and ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm { }

    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public Image HoverImage { get; set; }
    }

    public class GalleryItemGroup
    {
        private readonly List<GalleryItem> items = new List<GalleryItem>();
        public string Caption { get; set; }
        public List<GalleryItem> Items { get { return items; } }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);
    public delegate void InplaceGalleryEventHandler(object sender, InplaceGalleryEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; private set; }
    }

    public class InplaceGalleryEventArgs : EventArgs
    {
        public InplaceGalleryEventArgs(InDropDownGallery popup) { PopupGallery = popup; }
        public InDropDownGallery PopupGallery { get; private set; }
    }

    /// <summary>
    /// This stub's event args carry no data, whereas the DevExpress class gives the handler the
    /// item being drawn and where to draw it.
    /// </summary>
    public class GalleryItemCustomDrawEventArgs : EventArgs { }

    public class BaseGallery
    {
        private readonly List<GalleryItemGroup> groups = new List<GalleryItemGroup>();
        public List<GalleryItemGroup> Groups { get { return groups; } }
        public bool AllowFilter { get; set; }
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; }
        public bool AllowHoverImages { get; set; }
        public int ColumnCount { get; set; }
        public Size ImageSize { get; set; }
        public event GalleryItemClickEventHandler ItemClick;

        public void RaiseItemClick(GalleryItem item)
        {
            if (ItemClick != null) ItemClick(this, new GalleryItemClickEventArgs(item));
        }
    }

    /// <summary>The gallery shown inside the ribbon.</summary>
    public class InRibbonGallery : BaseGallery
    {
        public event InplaceGalleryEventHandler InitDropDownGallery;

        /// <summary>Asks the handlers to set up a drop-down copy of this gallery.</summary>
        public InDropDownGallery CreateDropDownGallery()
        {
            InDropDownGallery popup = new InDropDownGallery(this);
            if (InitDropDownGallery != null) InitDropDownGallery(this, new InplaceGalleryEventArgs(popup));
            return popup;
        }

        internal void FillRow(FlowLayoutPanel row)
        {
            row.Controls.Clear();
            foreach (GalleryItemGroup group in Groups)
                foreach (GalleryItem item in group.Items)
                    row.Controls.Add(ItemButton(this, item, false));
            Button more = new Button();
            more.Text = "▼";
            more.Width = 24;
            more.Click += (s, e) => CreateDropDownGallery().Show(more);
            row.Controls.Add(more);
        }

        internal static Button ItemButton(BaseGallery owner, GalleryItem item, bool text)
        {
            Button b = new Button();
            b.Image = item.Image;
            b.AutoSize = true;
            if (text) { b.Text = item.Caption; b.TextImageRelation = TextImageRelation.ImageAboveText; }
            new ToolTip().SetToolTip(b, item.Hint ?? item.Caption);
            b.Click += (s, e) => owner.RaiseItemClick(item);
            return b;
        }
    }

    /// <summary>The gallery that drops down from an in-ribbon gallery.</summary>
    public class InDropDownGallery : BaseGallery
    {
        private readonly InRibbonGallery owner;
        public InDropDownGallery(InRibbonGallery owner) { this.owner = owner; ColumnCount = 1; }

        /// <summary>Copies the source gallery's groups and items.</summary>
        public void CreateFrom(BaseGallery source)
        {
            Groups.Clear();
            foreach (GalleryItemGroup g in source.Groups)
            {
                GalleryItemGroup copy = new GalleryItemGroup { Caption = g.Caption };
                foreach (GalleryItem i in g.Items)
                    copy.Items.Add(new GalleryItem { Caption = i.Caption, Hint = i.Hint, Image = i.Image, HoverImage = i.HoverImage });
                Groups.Add(copy);
            }
        }

        /// <summary>Shows the items in ColumnCount columns; a click is raised on the owner gallery.</summary>
        public void Show(Control anchor)
        {
            ToolStripDropDown drop = new ToolStripDropDown();
            TableLayoutPanel table = new TableLayoutPanel();
            table.AutoSize = true;
            table.ColumnCount = Math.Max(1, ColumnCount);
            foreach (GalleryItemGroup g in Groups)
            {
                if (ShowGroupCaption && !string.IsNullOrEmpty(g.Caption))
                {
                    Label l = new Label { Text = g.Caption, AutoSize = true };
                    table.Controls.Add(l);
                    table.SetColumnSpan(l, table.ColumnCount);
                }
                foreach (GalleryItem item in g.Items)
                {
                    Button b = InRibbonGallery.ItemButton(owner, item, ShowItemText);
                    b.Click += (s, e) => drop.Close();
                    table.Controls.Add(b);
                }
            }
            drop.Items.Add(new ToolStripControlHost(table));
            drop.Show(anchor, new Point(0, anchor.Height));
        }
    }

    public class RibbonPageGroup : Component
    {
        private readonly BarItemLinkCollection links = new BarItemLinkCollection();
        public string Name { get; set; }
        public string Text { get; set; }
        public BarItemLinkCollection ItemLinks { get { return links; } }
    }

    public class RibbonPage : Component
    {
        private readonly List<RibbonPageGroup> groups = new List<RibbonPageGroup>();
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get { return groups; } }
    }

    public class RibbonPageCategory : Component { }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container) : base(container) { }
    }

    public class RibbonStatusBar : StatusStrip { }

    /// <summary>The ribbon: an application button that opens the application menu, and a tab per page.</summary>
    public class RibbonControl : Panel, ISupportInitialize
    {
        private readonly List<RibbonPage> pages = new List<RibbonPage>();
        private readonly BarItems items = new BarItems();
        private readonly TabControl tabs = new TabControl();
        private readonly Button appButton = new Button();

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 118;
            appButton.Text = "文件";
            appButton.SetBounds(2, 2, 60, 24);
            appButton.Click += (s, e) =>
            {
                if (ApplicationButtonDropDownControl != null) ApplicationButtonDropDownControl.ShowPopup(appButton, new Point(0, appButton.Height));
            };
            tabs.SetBounds(64, 0, 800, 118);
            tabs.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            Controls.Add(appButton);
            Controls.Add(tabs);
        }

        public List<RibbonPage> Pages { get { return pages; } }
        public BarItems Items { get { return items; } }
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public Image ApplicationIcon { get; set; }

        /// <summary>
        /// In this stub the property can only be set, and only for a page that already has a tab;
        /// DevExpress's SelectedPage can also be read.
        /// </summary>
        public RibbonPage SelectedPage
        {
            set
            {
                int i = pages.IndexOf(value);
                if (i >= 0 && i < tabs.TabPages.Count) tabs.SelectedIndex = i;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            tabs.Width = Math.Max(100, Width - 66);
        }

        public void BeginInit() { }

        /// <summary>Builds a tab for every page and a box of item views for every group.</summary>
        public void EndInit()
        {
            // In this stub tabs, group boxes and item views are built only here, so pages, groups
            // or links added later stay hidden until EndInit runs again; a DevExpress ribbon shows
            // them as they are added.
            tabs.TabPages.Clear();
            foreach (RibbonPage page in pages)
            {
                TabPage tab = new TabPage(page.Text);
                FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    GroupBox box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                    FlowLayoutPanel cells = new FlowLayoutPanel { AutoSize = true, Location = new Point(3, 16), WrapContents = false };
                    foreach (BarItemLink link in group.ItemLinks) cells.Controls.Add(link.Item.CreateView());
                    box.Controls.Add(cells);
                    row.Controls.Add(box);
                }
                tab.Controls.Add(row);
                tabs.TabPages.Add(tab);
            }
        }
    }
}

// The code imports these namespaces, which an assembly holds only through a type.
namespace DevExpress.XtraBars.Ribbon.Gallery { internal class NamespaceHolder { } }
namespace DevExpress.XtraBars.Ribbon.ViewInfo { internal class NamespaceHolder { } }
