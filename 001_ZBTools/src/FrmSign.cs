using System;
using System.Windows.Forms;

namespace ZBTools
{
    // Placeholder (compile-only); the real form replaces it.
    public class FrmSign : DevExpress.XtraEditors.XtraForm
    {
        public void SetPdf(string strPdf) { }
        public void SetViewOnlyPdf(string strPdf) { }
        public int GetSignCount() { return 0; }
    }
}
