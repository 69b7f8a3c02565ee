using System;
using System.Xml;
using ZBTools.XmlTools;

namespace ZBTools
{
    /// <summary>
    /// 答疑版本历史：每开始一轮答疑，就把当时的 displayfield 存成一份快照，放在工程文件的
    /// lantenia/history/item 里，所以历史随 .yzf 一起保存。每份快照是一份以 lantenia 为根的
    /// XML 文本，例如 &lt;lantenia&gt;&lt;displayfield&gt;...&lt;/displayfield&gt;&lt;/lantenia&gt;。
    /// FixDisplayNameValue 只重写 displayfield、tab 和 skipvalidate，不会动到 history。
    /// </summary>
    public class VersionHistory
    {
        private XmlDocument g_xmlPrj = null;

        public VersionHistory(XmlDocument prj)
        {
            g_xmlPrj = prj;
        }

        /// <summary>
        /// 追加一份当前 displayfield 的快照；版本号随之加一。
        /// </summary>
        public void CreateHistory()
        {
            XmlNode xmlRoot = g_xmlPrj.SelectSingleNode("lantenia");
            if (null == xmlRoot)
                return;

            XmlNode xmlHistory = xmlRoot.SelectSingleNode("history");
            if (null == xmlHistory)
            {
                xmlHistory = g_xmlPrj.CreateElement("history");
                xmlRoot.AppendChild(xmlHistory);
            }

            // The snapshot is a document of its own, so SerialValueFromXml(XmlDocument) can read it
            // as lantenia/displayfield/item.
            XmlDocument xmlSnap = new XmlDocument();
            xmlSnap.AppendChild(xmlSnap.CreateElement("lantenia"));
            XmlNode xmlFld = xmlRoot.SelectSingleNode("displayfield");
            if (null != xmlFld)
                xmlSnap.DocumentElement.AppendChild(xmlSnap.ImportNode(xmlFld, true));

            XmlNode xmlItem = g_xmlPrj.CreateElement("item");
            XmlHelper.SetAttributeInnerTxt(xmlItem, "version", (GetCurrentVersion() + 1).ToString());
            XmlHelper.SetAttributeInnerTxt(xmlItem, "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            xmlItem.InnerText = xmlSnap.OuterXml;
            xmlHistory.AppendChild(xmlItem);
        }

        /// <summary>
        /// 当前答疑版本 = 快照个数；0 表示招标（尚无答疑）。
        /// </summary>
        public int GetCurrentVersion()
        {
            return g_xmlPrj.SelectNodes("lantenia/history/item").Count;
        }

        public bool HasHistory()
        {
            return GetCurrentVersion() > 0;
        }

        /// <summary>
        /// 最后一份快照的 XML 文本；没有历史时为空串。
        /// </summary>
        public string GetLastHistory()
        {
            XmlNodeList xmlItems = g_xmlPrj.SelectNodes("lantenia/history/item");
            if (xmlItems.Count <= 0)
                return string.Empty;
            return xmlItems[xmlItems.Count - 1].InnerText;
        }
    }
}
