using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Newtonsoft.Json;
using ZBTools.XmlTools;

namespace ZBTools.BLL
{
    /// <summary>
    /// 读取招标/答疑文件（.nzfz/.nzfc）：信封 XML 中名为 zipzb 的元素是标书正文 zip 的 Base64，
    /// zip 里是 PBZB.xml 和它列出的 PDF 文件。
    /// </summary>
    public class TBBLL
    {
        /// <summary>
        /// 把招标文件的正文解压到 strTmpRoot\ZBFile，并按 PBZB.xml 的 ZBFile 项填写标题和文件路径。
        /// 文件读不出、没有正文或正文里没有 PBZB.xml 时返回 false。
        /// </summary>
        public bool loadZBFile(string strTmpRoot, string strFile, ref ArrayList arlTitle, ref ArrayList arlUrl)
        {
            string strZBDir = strTmpRoot + "\\ZBFile";
            string strZip = strTmpRoot + "\\ZBFile.zip";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFile);
                XmlNode xmlZip = xmlDoc.SelectSingleNode("//zipzb");
                if (null == xmlZip || string.IsNullOrEmpty(xmlZip.InnerText.Trim()))
                    return false;

                // The folder is reused by every view, so what an earlier file left there goes
                // first.
                if (Directory.Exists(strZBDir))
                    Directory.Delete(strZBDir, true);
                Directory.CreateDirectory(strZBDir);
                File.WriteAllBytes(strZip, Convert.FromBase64String(xmlZip.InnerText.Trim()));
                CommonBLL.unZipFile(strZip, strZBDir);
                File.Delete(strZip);

                // A body without PBZB.xml throws here and so reads as not a tender file.
                XmlDocument xmlPBZB = new XmlDocument();
                xmlPBZB.XmlResolver = null;
                xmlPBZB.Load(strZBDir + "\\PBZB.xml");
                XmlNodeList xmlFiles = xmlPBZB.DocumentElement.SelectNodes("BiaoShu/ZBFileTender/ZBFile");
                foreach (XmlNode xmlFile in xmlFiles)
                {
                    string strUrl = strZBDir + "\\" + XmlHelper.GetAttributeInnerTxt(xmlFile, "TenderName");
                    if (!File.Exists(strUrl))
                        continue;
                    arlTitle.Add(XmlHelper.GetAttributeInnerTxt(xmlFile, "FileName"));
                    arlUrl.Add(strUrl);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 招标文件基本信息页面的数据：PBZB.xml 根元素的项目属性（XiangMuMC、BiaoDuanBM……）
        /// 和各 ZBInfoMx 的书签值（BookMarkName → MarkValue），合成一个 JSON 对象。
        /// </summary>
        public string GetZBBaseInfoJson(string strDir)
        {
            Dictionary<string, string> dicInfo = new Dictionary<string, string>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strDir + "\\PBZB.xml");
            XmlNode xmlRoot = xmlDoc.DocumentElement;
            foreach (XmlAttribute att in xmlRoot.Attributes)
            {
                dicInfo[att.Name] = att.Value;
            }
            XmlNodeList xmlMarks = xmlRoot.SelectNodes("BiaoShu/ZBInfo/ZBInfoMx");
            foreach (XmlNode xmlMark in xmlMarks)
            {
                string strName = XmlHelper.GetAttributeInnerTxt(xmlMark, "BookMarkName");
                if (strName.Length > 0)
                    dicInfo[strName] = XmlHelper.GetAttributeInnerTxt(xmlMark, "MarkValue");
            }
            return JsonConvert.SerializeObject(dicInfo);
        }
    }
}
