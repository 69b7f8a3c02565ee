// Stand-in for the HtmlEngine library (page decoder and page error check used by ZBFrm/FrmCA).
// Decode only copies the pages; it decodes nothing. HtmlErrorCheck reads the page's form fields
// (input/select/textarea with data-displayname, id and required) as plain text.
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace HtmlEngine
{
    public class HtmlEngine
    {
        /// <summary>
        /// Copies the page tree from strInDir to strOutDir unchanged; files already copied and not
        /// changed since are left as they are.
        /// </summary>
        public static void Decode(string strXml, bool bFlag, string strInDir, string strOutDir)
        {
            string strIn = LocalPath(strInDir);
            string strOut = LocalPath(strOutDir);
            if (!Directory.Exists(strIn)) return;
            foreach (string strFile in Directory.GetFiles(strIn, "*", SearchOption.AllDirectories))
            {
                string strDst = Path.Combine(strOut, strFile.Substring(strIn.Length).TrimStart(Path.DirectorySeparatorChar));
                if (File.Exists(strDst) && File.GetLastWriteTimeUtc(strDst) >= File.GetLastWriteTimeUtc(strFile)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(strDst));
                File.Copy(strFile, strDst, true);
            }
        }

        internal static string LocalPath(string strPath)
        {
            return strPath.Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
        }
    }

    public class HtmlErrorCheck
    {
        private static Regex g_RegField = new Regex("<(input|select|textarea)\\b([^>]*)>", RegexOptions.IgnoreCase);
        private static Regex g_RegAttr = new Regex("([\\w-]+)(\\s*=\\s*\"([^\"]*)\")?");

        /// <summary>
        /// One Hashtable of attributes (lower-case names) per form field that has a display name.
        /// </summary>
        private static ArrayList GetFields(string strPage)
        {
            ArrayList arrField = new ArrayList();
            string strFile = HtmlEngine.LocalPath(strPage);
            if (!File.Exists(strFile)) return arrField;
            foreach (Match m in g_RegField.Matches(File.ReadAllText(strFile)))
            {
                Hashtable ht = new Hashtable();
                foreach (Match a in g_RegAttr.Matches(m.Groups[2].Value))
                {
                    ht[a.Groups[1].Value.ToLower()] = a.Groups[3].Value;
                }
                if (!string.IsNullOrEmpty((string)ht["data-displayname"])) arrField.Add(ht);
            }
            return arrField;
        }

        public static ArrayList GetHtmlDisplayName(string strPage)
        {
            ArrayList arrName = new ArrayList();
            foreach (Hashtable ht in GetFields(strPage))
            {
                arrName.Add(ht["data-displayname"]);
            }
            return arrName;
        }

        /// <summary>
        /// One message per required field whose value (looked up by display name) is empty,
        /// leaving out fields whose id is in arrSkipId.
        /// </summary>
        public static String[] GetHtmlError(string strPage, ArrayList arrName, ArrayList arrValue, ArrayList arrSkipId)
        {
            ArrayList arrError = new ArrayList();
            foreach (Hashtable ht in GetFields(strPage))
            {
                if (!ht.ContainsKey("required")) continue;
                if (null != arrSkipId && arrSkipId.Contains(ht["id"])) continue;
                string strName = (string)ht["data-displayname"];
                int nIndex = arrName.IndexOf(strName);
                string strValue = nIndex < 0 ? string.Empty : arrValue[nIndex].ToString();
                if (string.IsNullOrEmpty(strValue)) arrError.Add(strName + " 不能为空");
            }
            return (String[])arrError.ToArray(typeof(String));
        }
    }
}
