using System.Xml;

namespace ZBTools.XmlTools
{
    /// <summary>
    /// Attribute helpers for the project, envelope and summary XML files.
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// Returns the attribute's text, or "" when the node has no such attribute.
        /// </summary>
        public static string GetAttributeInnerTxt(XmlNode node, string strName)
        {
            if (null == node || null == node.Attributes || null == node.Attributes[strName])
                return string.Empty;
            return node.Attributes[strName].InnerText;
        }

        /// <summary>
        /// Sets the attribute's text, creating the attribute when the node has none.
        /// </summary>
        public static void SetAttributeInnerTxt(XmlNode node, string strName, string strValue)
        {
            XmlAttribute att = node.Attributes[strName];
            if (null == att)
            {
                att = node.OwnerDocument.CreateAttribute(strName);
                node.Attributes.Append(att);
            }
            att.InnerText = strValue;
        }
    }
}
