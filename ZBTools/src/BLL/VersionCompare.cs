/*
 * Downloads an update list into a local folder beside the executable and reads tool entries from
 * its UpdateList root, matching each child by its type attribute. GetUpdateUrl compares the
 * entry's Ver against the running version and returns its Url when newer, while GetTipsMsg returns
 * the entry's Tips text. Both call ProcessItem, which re-downloads the list on every call.
 * Versions are compared on three components only.
 */
using System;
using System.Xml;
using System.IO;
namespace ZBTools.BLL
{
    class VersionCompare
    {
        /// <summary>
        /// Returns the Url of the first matching entry that is newer, an empty string when none is,
        /// or "nonetwork" when any step throws.
        /// </summary>
        public static string GetUpdateUrl(string strCurrentVersionNo, string strToolType)
        {
            try
            {
                string strURLXML = "https://updates.example/tools/zt/updatelist.xml";
                XmlDocument xmlDoc = ProcessItem(strURLXML);
                // An empty document means the list was not loaded, so the zb and tb tool types get
                // fixed download addresses instead of a lookup.
                if (null == xmlDoc || null == xmlDoc.DocumentElement)
                {
                    if (strToolType.Equals("zb"))
                        return "http://updates.example/tools/zt/南京建筑垃圾运输处置项目网上招标文件制作工具.exe";
                    else if (strToolType.Equals("tb"))
                        return "http://updates.example/tools/zt/南京建筑垃圾运输处置项目网上投标文件制作工具.exe";
                }
                XmlNode updateListNode = xmlDoc.SelectSingleNode("UpdateList");
                string strType;
                string strUpdateUrl;
                string strVersion;
                System.Version vsCurrentVersion;
                System.Version vsNewestVersion;
                foreach (XmlNode node in updateListNode.ChildNodes)
                {
                    strType = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "type");
                    // Equals is case-sensitive and ordinal, so the type attribute must match
                    // strToolType exactly.
                    if (strType.Equals(strToolType))
                    {
                        strUpdateUrl = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "Url");
                        strVersion = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "Ver");
                        vsCurrentVersion = new System.Version(strCurrentVersionNo);
                        vsCurrentVersion = new System.Version(vsCurrentVersion.Major, vsCurrentVersion.Minor, vsCurrentVersion.Build);//保留须最新版比较
                        vsNewestVersion = System.Version.Parse(strVersion);
                        if (vsNewestVersion > vsCurrentVersion)//下载地址
                            return strUpdateUrl;
                    }
                }
            }
            catch (Exception)
            {
                // Malformed version strings also end here, not only download failures.
                return "nonetwork";
            }
            return string.Empty;
        }
 
        public static string GetTipsMsg(string strToolType)
        {
            string sMSG = "上传投标文件时需扫码支付工具费90元！";
            try
            {
                string strURLXML = "https://updates.example/tools/zt/updatelist.xml";
                XmlDocument xmlDoc = ProcessItem(strURLXML);
                // ProcessItem returns a document even on failure, so an empty list makes the
                // lookup throw and the default message stays.
                if (null != xmlDoc)
                {
                    XmlNode updateListNode = xmlDoc.SelectSingleNode("UpdateList");
 
                    string strType;
                    foreach (XmlNode node in updateListNode.ChildNodes)
                    {
                        strType = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "type");
                        if (strType.Equals(strToolType))
                        {
                            // The first matching entry wins, even if its Tips attribute is blank.
                            sMSG = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "Tips");
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return sMSG;
        }
        
       
        /// <summary>
        /// 下载并加载xml文件
        /// </summary>
        /// <param name="URL">xml文件地址</param>
        public static XmlDocument ProcessItem(string URL)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references in the downloaded file are not fetched.
            xmlDoc.XmlResolver = null;
            try
            {
                string rootPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                string wwwroot = Path.Combine(rootPath, "wwwrootx");
                string updatefile = Path.Combine(wwwroot, "updatelist.xml");
                // Deleting the old copy first means a failed download leaves nothing to load,
                // rather than a stale list.
                if (File.Exists(updatefile))
                {
                    File.Delete(updatefile);
                }
                CommonBLL.Download(URL, updatefile);
                if (File.Exists(updatefile))
                {
                    xmlDoc.Load(updatefile);
                }
 
            }
            catch (Exception ex)
            {
                // Failures are reported to the user and an empty document is returned, never null.
                System.Windows.Forms.MessageBox.Show("文件版本获取失败：" + ex.Message);
            }
            return xmlDoc;
        }
 
        public static string GetVersionNo(string strVersion)
        {
            if (string.IsNullOrEmpty(strVersion))
                return strVersion;
            else
            {
                System.Version vsCurrentVersion = new System.Version(strVersion);
                vsCurrentVersion = new System.Version(vsCurrentVersion.Major, vsCurrentVersion.Minor, vsCurrentVersion.Build);
                return vsCurrentVersion.ToString();
            }
        }
    }
}
