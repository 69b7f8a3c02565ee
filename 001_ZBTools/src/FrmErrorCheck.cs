using System;
using System.Windows.Forms;

namespace ZBTools
{
    // Placeholder (compile-only); the real form replaces it.
    public class FrmErrorCheck : DevExpress.XtraEditors.XtraForm
    {
        public ZBFrm g_FrmZB = null;
    }
}
