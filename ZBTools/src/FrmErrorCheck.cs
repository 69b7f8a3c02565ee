using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZBTools
{
    /// <summary>
    /// Lists the pages ValidateAllPage reports, with their error counts; the chosen page is opened in
    /// the main window with OnValidatePage. ZBFrm keeps one instance and shows it again for every
    /// check, so closing only hides it, and each showing checks anew.
    /// </summary>
    public partial class FrmErrorCheck : XtraForm
    {
        public ZBFrm g_FrmZB = null;

        public FrmErrorCheck()
        {
            InitializeComponent();
        }

        private void CheckPages()
        {
            lvPages.Items.Clear();
            if (null == g_FrmZB) return;

            ArrayList ArrName = new ArrayList();
            ArrayList ArrUrl = new ArrayList();
            ArrayList ArrError = new ArrayList();
            g_FrmZB.ValidateAllPage(ref ArrName, ref ArrUrl, ref ArrError);

            // The page's url rides in the item's Tag.
            for (int i = 0; i < ArrName.Count; i++)
            {
                ListViewItem item = new ListViewItem(ArrName[i].ToString());
                item.SubItems.Add(ArrError[i].ToString());
                item.Tag = ArrUrl[i].ToString();
                lvPages.Items.Add(item);
            }
            if (lvPages.Items.Count > 0)
            {
                lvPages.Items[0].Selected = true;
                lblResult.Text = string.Format("共有 {0} 个页面存在错误，双击页面打开并查看错误。", lvPages.Items.Count);
            }
            else
            {
                lblResult.Text = "没有发现错误。";
            }
        }

        private void lvPages_DoubleClick(object sender, EventArgs e)
        {
            if (null == g_FrmZB || lvPages.SelectedItems.Count <= 0) return;
            g_FrmZB.OnValidatePage(lvPages.SelectedItems[0].Tag.ToString());
        }

        private void FrmErrorCheck_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible) CheckPages();
        }

        private void FrmErrorCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            this.Hide();
        }
    }
}
