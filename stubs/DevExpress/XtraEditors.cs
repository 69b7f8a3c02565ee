// Stand-in for DevExpress XtraEditors, XtraTab and XtraTabbedMdi (not served by any registry
// here): thin subclasses of the Windows Forms controls, with the members ZBTools uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    /// <summary>A form that follows the default skin.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            UserLookAndFeel.DefaultStyleChanged += OnDefaultStyleChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            UserLookAndFeel.Apply(this);
            base.OnLoad(e);
        }

        private void OnDefaultStyleChanged(object sender, EventArgs e)
        {
            if (!IsDisposed) UserLookAndFeel.Apply(this);
        }

        protected override void Dispose(bool disposing)
        {
            UserLookAndFeel.DefaultStyleChanged -= OnDefaultStyleChanged;
            base.Dispose(disposing);
        }
    }

    public class SimpleButton : Button
    {
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }

    public class PanelControl : Panel { }

    public class LabelControl : Label { }

    public class SplitContainerControl : SplitContainer { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : Component { }
    public class RepositoryItemPictureEdit : Component { }
}

namespace DevExpress.XtraTab
{
    /// <summary>A tab page that can be hidden from its tab control with PageVisible.</summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        internal XtraTabControl Owner;

        public bool PageVisible
        {
            get { return pageVisible; }
            set { pageVisible = value; if (Owner != null) Owner.SyncPages(); }
        }
    }

    public class XtraTabPageCollection : List<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        /// <summary>
        /// In this stub only AddRange sets Owner and shows the pages. Add, Insert and Remove
        /// inherited from List leave the tab strip unchanged, whereas DevExpress shows or removes
        /// pages either way.
        /// </summary>
        public new void AddRange(IEnumerable<XtraTabPage> pages)
        {
            foreach (XtraTabPage page in pages) { page.Owner = owner; base.Add(page); }
            owner.SyncPages();
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection pages;
        public XtraTabControl() { pages = new XtraTabPageCollection(this); }

        public new XtraTabPageCollection TabPages { get { return pages; } }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { if (value != null && base.TabPages.Contains(value)) SelectedTab = value; }
        }

        /// <summary>Shows the visible pages, in their order, and hides the others.</summary>
        internal void SyncPages()
        {
            TabPage selected = SelectedTab;
            base.TabPages.Clear();
            foreach (XtraTabPage page in pages)
                if (page.PageVisible) base.TabPages.Add(page);
            if (selected != null && base.TabPages.Contains(selected)) SelectedTab = selected;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>
    /// This stub does nothing, so MDI children stay ordinary windows; DevExpress's manager shows
    /// them as tabs.
    /// </summary>
    public class XtraTabbedMdiManager : Component { }
}
