using System;
using System.Collections;

namespace ZBTools.BLL
{
    // Placeholder (compile-only); the real class replaces it.
    public class TBBLL
    {
        public bool loadZBFile(string strTmpRoot, string strFile, ref ArrayList arlTitle, ref ArrayList arlUrl) { return false; }
        public string GetZBBaseInfoJson(string strDir) { return string.Empty; }
    }
}
