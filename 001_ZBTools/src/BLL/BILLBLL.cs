using System;

namespace ZBTools.BLL
{
    // Placeholder (compile-only); the real class replaces it.
    public class BILLBLL
    {
        public void GenZBBillPDF(string strBill, string strPdf, string strCover, string strDescription) { }
    }
}
