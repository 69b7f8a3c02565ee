using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZBTools
{
    /// <summary>
    /// ZBFrm keeps one instance and shows it for every long task, so SetClose and the close box only
    /// hide it. While it is shown the main window stays on top of the programs a task starts.
    /// </summary>
    public partial class FrmProgress : XtraForm
    {
        public ZBFrm g_FrmZB = null;

        public FrmProgress()
        {
            InitializeComponent();
        }

        public void SetTitle(string strTitle)
        {
            this.Text = strTitle;
        }

        /// <summary>
        /// The task runs on the UI thread, so the label is repainted at once.
        /// </summary>
        public void SetMessage(string strMessage)
        {
            lblMessage.Text = strMessage;
            lblMessage.Refresh();
        }

        public void SetRange(int nMin, int nMax)
        {
            progressBar.Minimum = nMin;
            progressBar.Maximum = nMax;
        }

        /// <summary>
        /// Positions outside the range are held at its ends (a batch moves once more when it finishes).
        /// </summary>
        public void SetPos(int nPos)
        {
            progressBar.Value = Math.Min(Math.Max(nPos, progressBar.Minimum), progressBar.Maximum);
            progressBar.Refresh();
        }

        public void SetMoveNext()
        {
            SetPos(GetPos() + 1);
        }

        public int GetPos()
        {
            return progressBar.Value;
        }

        public int GetMaxnum()
        {
            return progressBar.Maximum;
        }

        public void SetClose()
        {
            this.Hide();
        }

        private void FrmProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The owner closing takes the form with it; anything else only hides it.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            this.Hide();
        }

        private void FrmProgress_VisibleChanged(object sender, EventArgs e)
        {
            if (null != g_FrmZB) g_FrmZB.SetTopMost(this.Visible);
        }
    }
}
