// Placeholder for the HtmlEngine stand-in (compile-only; replaced by the real stand-in).
using System;
using System.Collections;

namespace HtmlEngine
{
    public class HtmlEngine
    {
        public static void Decode(string strXml, bool bFlag, string strInDir, string strOutDir) { }
    }

    public class HtmlErrorCheck
    {
        public static ArrayList GetHtmlDisplayName(string strPage) { return new ArrayList(); }
        public static String[] GetHtmlError(string strPage, ArrayList arrName, ArrayList arrValue, ArrayList arrSkipId) { return new String[0]; }
    }
}
