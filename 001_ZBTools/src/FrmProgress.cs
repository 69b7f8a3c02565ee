using System;
using System.Windows.Forms;

namespace ZBTools
{
    // Placeholder (compile-only); the real form replaces it.
    public class FrmProgress : DevExpress.XtraEditors.XtraForm
    {
        public ZBFrm g_FrmZB = null;
        public void SetTitle(string strTitle) { }
        public void SetMessage(string strMessage) { }
        public void SetRange(int nMin, int nMax) { }
        public void SetPos(int nPos) { }
        public void SetMoveNext() { }
        public int GetPos() { return 0; }
        public int GetMaxnum() { return 0; }
        public void SetClose() { }
    }
}
