// Stand-in for the DevExpress navigation bar (not served by any registry here): a vertical panel
// that shows each group's caption and its item links, and raises LinkClicked on a click.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions options = new AppearanceOptions();
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get { return options; } }
    }

    public class NavBarItem : Component
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearancePressed = new AppearanceObject();
        private string caption;
        internal NavBarGroup Group;
        public string Name { get; set; }
        public string Caption
        {
            get { return caption; }
            set { caption = value; if (Group != null) Group.Changed(); }
        }
        public int SmallImageIndex { get; set; }
        public Image SmallImage { get; set; }
        /// <summary>
        /// In this stub Rebuild draws neither Appearance, AppearancePressed nor SmallImage and
        /// SmallImageIndex, only a plain link label, whereas DevExpress uses them when painting the
        /// item.
        /// </summary>
        public AppearanceObject Appearance { get { return appearance; } }
        public AppearanceObject AppearancePressed { get { return appearancePressed; } }
        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(link));
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; private set; }
        /// <summary>The linked item's Name.</summary>
        public string ItemName { get { return Item.Name; } set { Item.Name = value; } }
        public string Caption { get { return Item.Caption; } }
    }

    public class NavLinkCollection : List<NavBarItemLink>
    {
        internal NavBarGroup Group;
        public new void RemoveAt(int index) { base.RemoveAt(index); Group.Changed(); }
        public new void Add(NavBarItemLink link) { base.Add(link); Group.Changed(); }
    }

    public class NavBarGroup : Component
    {
        private readonly NavLinkCollection links = new NavLinkCollection();
        internal NavBarControl NavBar;
        public NavBarGroup() { links.Group = this; }
        public string Name { get; set; }
        /// <summary>
        /// Changing a group's Caption does not lay the panel out again in this stub, unlike an
        /// item's Caption; DevExpress repaints the new caption.
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// This stub ignores Expanded and always lists every group's links, whereas DevExpress
        /// hides the links of a collapsed group.
        /// </summary>
        public bool Expanded { get; set; }
        public NavLinkCollection ItemLinks { get { return links; } }

        public NavBarItemLink AddItem()
        {
            NavBarItemLink link = new NavBarItemLink(new NavBarItem { Group = this });
            links.Add(link);
            return link;
        }

        internal void Changed() { if (NavBar != null) NavBar.Rebuild(); }
    }

    public class NavBarViewBase
    {
        public NavBarViewBase(string name) { ViewName = name; }
        public string ViewName { get; private set; }
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        internal NavBarControl NavBar;
        public new void AddRange(IEnumerable<NavBarGroup> groups)
        {
            foreach (NavBarGroup g in groups) { g.NavBar = NavBar; base.Add(g); }
            NavBar.Rebuild();
        }
    }

    public class NavBarControl : FlowLayoutPanel, ISupportInitialize
    {
        private readonly NavBarGroupCollection groups = new NavBarGroupCollection();
        private readonly List<NavBarViewBase> views = new List<NavBarViewBase>();

        public NavBarControl()
        {
            groups.NavBar = this;
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            foreach (DevExpress.Skins.SkinContainer s in DevExpress.Skins.SkinManager.Default.Skins)
                views.Add(new NavBarViewBase(s.SkinName.IndexOf("Office") > -1 ? "SkinNav:" + s.SkinName : "Skin:" + s.SkinName));
        }

        public NavBarGroupCollection Groups { get { return groups; } }
        public List<NavBarViewBase> AvailableNavBarViews { get { return views; } }

        /// <summary>Lays out every group's caption and links again.</summary>
        internal void Rebuild()
        {
            SuspendLayout();
            Controls.Clear();
            foreach (NavBarGroup group in groups)
            {
                Label header = new Label();
                header.Text = group.Caption;
                header.Font = new Font(Font, FontStyle.Bold);
                header.AutoSize = true;
                header.Margin = new Padding(3, 8, 3, 3);
                Controls.Add(header);
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    NavBarItemLink current = link;
                    LinkLabel label = new LinkLabel();
                    label.Text = link.Caption;
                    label.AutoSize = true;
                    label.Margin = new Padding(16, 2, 3, 2);
                    label.LinkClicked += (s, e) => current.Item.RaiseLinkClicked(current);
                    Controls.Add(label);
                }
            }
            ResumeLayout();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
