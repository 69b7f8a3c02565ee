/*
 * Builds an XML tender description from two parallel lists of field names and values, and keeps a
 * small XML list of recently opened projects. generateZBXML copies the lists into fields that
 * GetBiaoShuValue searches. It can embed a JingJiBiao element read from a bill file, then has the
 * get*Element helpers append the ZBInfo, PFMethod and ZBFileTender sections in a fixed order.
 * Flags set early in that pass (bill present, 评标方法 "1") steer the helpers that run later. Scoring
 * rules stored as JSON strings are converted to XML with Json.NET and expanded into detail rows,
 * which GetXXPSDetail also lists in a DataTable. The remaining public methods load, change and
 * save the project summary file whose path comes from FileBLL.GetZBProjectSummaryXmlPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;
using Newtonsoft.Json;
using System.Collections;

using ZBTools.Model;
using ZBTools.XmlTools;
using DevExpress.XtraNavBar;

namespace ZBTools.BLL
{
    /// <summary>
    /// An instance keeps the lookup lists and flags from its last generateZBXML or GetXXPSDetail
    /// call, so successive calls on one instance share that state and each call refills it before
    /// use.
    /// </summary>
    class ZBBLL
    {
        /// <summary>
        /// Set to true only after a JingJiBiao element has really been copied into the output.
        /// getZBInfoElement, getPBBFSetElement and getZBFileTender read it, and all three run after
        /// the bill step in generateZBXML.
        /// </summary>
        private bool g_IsContainsBill = false;
        /// <summary>
        /// Copied from the nDYType argument of generateZBXML. ZBInfo Xh 34 tests it for exactly 1,
        /// while getZBFileTender tests it for any value above 0. GetXXPSDetail does not touch it.
        /// </summary>
        private int g_nDYType = 0;
        /// <summary>
        /// Every path through the 评标方法 branch in getZBInfoElement assigns this flag, so no value
        /// carries over from an earlier call. generateZBXML reads it only after getZBInfoElement
        /// has returned, which is why that call must come first.
        /// </summary>
        private bool g_IsZHPG;
        /// <summary>
        /// Field names. Entry i pairs with entry i of g_ArrValue. generateZBXML and GetXXPSDetail
        /// clear and refill both lists at the start.
        /// </summary>
        ArrayList g_ArrName = new ArrayList();
        /// <summary>
        /// Values are read through ToString(), so any object type works, but a null entry at a
        /// matched index throws NullReferenceException inside GetBiaoShuValue.
        /// </summary>
        ArrayList g_ArrValue = new ArrayList();

        #region 定义一些方法 

        /// <summary>
        /// Linear search for the first name that equals strItemName under string.Compare, which is
        /// case-sensitive and uses the current culture. If a name appears twice, the first pair
        /// wins and the later value is never seen. A missing name gives an empty string, never
        /// null, which is why callers test with string.IsNullOrEmpty or compare with "1".
        /// </summary>
        private string GetBiaoShuValue(string strItemName)
        {
            string strValue = string.Empty;
            for (int i = 0; i < g_ArrName.Count; i++)
            {
                if (0 == string.Compare(strItemName, g_ArrName[i].ToString()))
                {
                    // g_ArrValue must have at least i+1 entries here. A value list shorter than
                    // the name list throws ArgumentOutOfRangeException as soon as a name past its
                    // end is matched.
                    strValue = g_ArrValue[i].ToString();
                    break;
                }
            }
            return strValue;
        }

        /// <summary>
        /// 生成招标xml文件
        /// </summary>
        public XmlDocument generateZBXML(ref ArrayList ArrName, ref ArrayList ArrValue, string strBillPDFPath, int nDYType)
        {
            //创建保存招标文件内容的数组
            g_ArrName.Clear();
            g_ArrValue.Clear();
            // Copying into the fields, rather than keeping references to the caller's lists, means
            // later changes to those lists do not affect this document. The ref parameters are
            // never reassigned.
            g_ArrName.AddRange(ArrName);
            g_ArrValue.AddRange(ArrValue);
            // Stored in a field because getZBInfoElement and getZBFileTender receive only the
            // XmlDocument.
            g_nDYType = nDYType;
            // The bill flag is cleared here, so a bill read by an earlier call does not carry over.
            g_IsContainsBill = false;
            //创建文档
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            //创建根节点
            doc.AppendChild(xmldecl);
            // The root attributes come straight from the lookup, so a missing field gives an empty
            // attribute rather than no attribute. For example, ZhaoBiaoDL stays empty here, while
            // ZBInfo Xh 16 replaces an empty agency with "0".
            XmlElement rootElement = doc.CreateElement("", "XiangMuInfo", "");
            rootElement.SetAttribute("XiangMuMC", GetBiaoShuValue("项目名称"));
            rootElement.SetAttribute("BiaoDuanBM", GetBiaoShuValue("标段编号"));
            rootElement.SetAttribute("BiaoDuanMC", GetBiaoShuValue("标段名称"));
            rootElement.SetAttribute("ZhaoBiaoDL", GetBiaoShuValue("采购代理机构"));
            rootElement.SetAttribute("JianSheDW", GetBiaoShuValue("采购人"));
            // GongYingShang, the template code and name, and Version are constants, so every
            // generated document names the same template whatever the input.
            rootElement.SetAttribute("GongYingShang", "0");
            rootElement.SetAttribute("UseZBTempCode", "NJZFGMFW");
            rootElement.SetAttribute("UseZBTempName", "南京政府购买服务");
            // ProjectType copies 服务类别ID unchanged. It is not checked against any list.
            rootElement.SetAttribute("ProjectType", GetBiaoShuValue("服务类别ID"));
            rootElement.SetAttribute("Version", "1.0");
            doc.AppendChild(rootElement);
            //'''增加标书部分
            if (string.IsNullOrEmpty(strBillPDFPath) == false)
            {
                // The bill is optional. An empty path or a file that does not exist skips it
                // silently. A file that exists but cannot be parsed, or lacks the expected root,
                // shows the exception text in a message box. In every case generation continues,
                // just without a JingJiBiao element.
                if (File.Exists(strBillPDFPath))
                {
                    try
                    {
                        //读报价pdf中的xml
                        XmlDocument tempDoc = new XmlDocument();
                        // With XmlResolver null, no external DTDs or entities are fetched while
                        // loading. The file is parsed as XML by XmlDocument.Load whatever its
                        // extension, so a file that is not XML ends in the catch below.
                        tempDoc.XmlResolver = null;
                        tempDoc.Load(strBillPDFPath);

                        // A relative path on the document node only matches when JingJiBiao is the
                        // document element itself. Otherwise tempEle is null, reading Attributes
                        // throws NullReferenceException, and the catch reports it.
                        XmlElement tempEle = (XmlElement)tempDoc.SelectSingleNode("JingJiBiao");

                        // A node owned by tempDoc cannot be appended to doc, because AppendChild
                        // throws ArgumentException for a node from another document. So the
                        // element is rebuilt in doc: attributes are copied one by one and the
                        // children are re-parsed from the InnerXml string.
                        XmlElement ele = doc.CreateElement("", "JingJiBiao", "");
                        foreach (XmlAttribute att in tempEle.Attributes)
                        {
                            ele.SetAttribute(att.Name, att.Value);
                        }
                        ele.InnerXml = tempEle.InnerXml;

                        // JingJiBiao is appended before BiaoShu, so when a bill is present it is
                        // the first child of the root.
                        rootElement.AppendChild(ele);

                        // Set after the append, so the flag is true only when the JingJiBiao
                        // element really is in the output. An exception on any earlier line leaves
                        // it false.
                        g_IsContainsBill = true;
                    }
                    catch (Exception ex)
                    {
                        // The message box blocks until it is dismissed. The exception is not
                        // rethrown, so the caller still receives a document, without the bill and
                        // with g_IsContainsBill false.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            //'''招标部分
            XmlElement biaoShuEs = doc.CreateElement("", "BiaoShu", "");
            // BiaoShu is built only after the bill step, because getZBInfoElement,
            // getPBBFSetElement and getZBFileTender all read g_IsContainsBill and would otherwise
            // see the value cleared at the start of this call.
            rootElement.AppendChild(biaoShuEs);
            //'''生成招标信息
            biaoShuEs.AppendChild(getZBInfoElement(doc));
            //'''生成评分方法
            XmlElement pfMethodEs = doc.CreateElement("", "PFMethod", "");
            biaoShuEs.AppendChild(pfMethodEs);
            // PFMethod always gets PBBFSet first, then the qualification CBPS (PSType 5), then the
            // compliance CBPS (PSType 6). XXPS, when present, comes after these, and FBTK is
            // always last.
            pfMethodEs.AppendChild(getPBBFSetElement(doc));
            pfMethodEs.AppendChild(getZigeCheckElement(doc));
            pfMethodEs.AppendChild(getFuhexingCheckElement(doc));
            // g_IsZHPG was set by getZBInfoElement just above. 评标方法 "2" or any other value leaves
            // XXPS out, so PFMethod then holds only PBBFSet, the two CBPS lists and FBTK.
            if (g_IsZHPG==true)
            {
                //综合评估法
                pfMethodEs.AppendChild(getXXPSElement(doc));
            }
            pfMethodEs.AppendChild(getFBTKElement(doc));
            biaoShuEs.AppendChild(getZBFileTender(doc));
            // Exceptions from the helpers are not caught here and reach the caller. Examples are
            // FormatTimeString on an empty or unparseable time, invalid scoring JSON, or a JSON
            // row lacking a required field. Only the bill step has a try block.
            return doc;
        }


        #endregion

        #region 1.生成招标文件信息

        /// <summary>
        /// Produces 34 ZBInfoMx children, numbered Xh "1" to "34" in order, each pairing a
        /// BookMarkName with a MarkValue. Most values are straight lookups. A few are constants,
        /// some are reformatted as times, and some fall back to defaults when empty. The
        /// BookMarkName is not always the lookup key: Xh 2 is named 解密投标文件时间 but reads 投标解密时间. As a
        /// side effect, the method sets g_IsZHPG, which generateZBXML reads afterwards.
        /// </summary>
        private XmlElement getZBInfoElement(XmlDocument pDoc)
        {
            XmlElement ele = pDoc.CreateElement("", "ZBInfo", "");
            XmlElement tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            //投标截止时间及开标时间
            tempEle.SetAttribute("Xh", "1");
            tempEle.SetAttribute("BookMarkName", "投标截止时间及开标时间");
            // FormatTimeString is called without an emptiness check here, as it is for Xh 5 and Xh
            // 9. A missing 投标截止时间及开标时间 gives an empty string, Convert.ToDateTime throws
            // FormatException, and the whole generation stops. Only Xh 26 checks for an empty
            // value first.
            tempEle.SetAttribute("MarkValue", FormatTimeString(GetBiaoShuValue("投标截止时间及开标时间")));
            ele.AppendChild(tempEle);

            //解密投标文件时间
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "2");
            tempEle.SetAttribute("BookMarkName", "解密投标文件时间");
            // Unlike Xh 1, this time is written exactly as entered, not passed through
            // FormatTimeString.
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("投标解密时间"));
            ele.AppendChild(tempEle);

            //是否联合体投标
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "3");
            tempEle.SetAttribute("BookMarkName", "是否联合体投标");
            // The same 是否接受联合体投标 value also decides, in getZigeCheckElement, whether the joint-bid
            // review row is added. That test only accepts the exact string "1".
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("是否接受联合体投标"));
            ele.AppendChild(tempEle);

            //服务期限
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "4");
            tempEle.SetAttribute("BookMarkName", "服务期限");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("服务期限"));
            ele.AppendChild(tempEle);

            // 招标文件发售时间
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "5");
            tempEle.SetAttribute("BookMarkName", "招标文件发售时间");
            tempEle.SetAttribute("MarkValue", FormatTimeString(GetBiaoShuValue("招标文件发售时间")));
            ele.AppendChild(tempEle);

            //"保证金是否委托中心收取"
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "6");
            tempEle.SetAttribute("BookMarkName", "保证金是否委托中心收取");
            // Fixed at "1" whatever the input lists hold. Xh 11, 13 and 14 below are also
            // constants.
            tempEle.SetAttribute("MarkValue", "1");
            ele.AppendChild(tempEle);

            //'需要缴纳的保证金
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "7");
            tempEle.SetAttribute("BookMarkName", "需要缴纳的保证金");
            // The deposit amount is copied as text. No number format or currency is enforced.
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("保证金数额"));
            ele.AppendChild(tempEle);

            //'保证金允许缴纳的方式
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            string strType = "28";
            // Only the exact string "1" in 银行保函 selects "60". Any other value, including an empty
            // one, keeps "28". Both codes are written unchanged.
            if (GetBiaoShuValue("银行保函") == "1") strType = "60";
            tempEle.SetAttribute("Xh", "8");
            tempEle.SetAttribute("BookMarkName", "保证金允许缴纳的方式");
            tempEle.SetAttribute("MarkValue", strType);
            ele.AppendChild(tempEle);

            //'答疑时间
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "9");
            tempEle.SetAttribute("BookMarkName", "答疑时间");
            tempEle.SetAttribute("MarkValue", FormatTimeString(GetBiaoShuValue("答疑时间")));
            ele.AppendChild(tempEle);

            //'招标文件的编制人姓名
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "10");
            tempEle.SetAttribute("BookMarkName", "招标文件的编制人姓名");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("招标文件编制人姓名"));
            ele.AppendChild(tempEle);

            //'招标文件需要交纳的费用
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "11");
            tempEle.SetAttribute("BookMarkName", "招标文件费用");
            tempEle.SetAttribute("MarkValue", "300");
            ele.AppendChild(tempEle);

            //'是否采用远程开评标
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "12");
            tempEle.SetAttribute("BookMarkName", "是否采用远程评标");
            // Xh 12 is named 是否采用远程评标 but reads the 开标方式 field, and copies its value as it is.
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("开标方式"));
            ele.AppendChild(tempEle);

            //'投标有效期
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "13");
            tempEle.SetAttribute("BookMarkName", "投标有效期");
            tempEle.SetAttribute("MarkValue", "30");
            ele.AppendChild(tempEle);

            //'招标方式
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "14");
            tempEle.SetAttribute("BookMarkName", "招标方式");
            tempEle.SetAttribute("MarkValue", "G");
            ele.AppendChild(tempEle);

            //'评标方法
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "15");
            tempEle.SetAttribute("BookMarkName", "评标方法");
            string strPBFS = GetBiaoShuValue("评标方法");
            // Besides choosing the code written here, this branch sets g_IsZHPG, which decides
            // whether generateZBXML adds the XXPS section. With a bill present, "1" becomes "3"
            // and "2" becomes "4". Any other value is written unchanged and clears g_IsZHPG.
            if (strPBFS == "1")
            {
                g_IsZHPG = true;
                if (g_IsContainsBill) strPBFS = "3";
            }
            else if(strPBFS == "2")
            {
                g_IsZHPG = false;
                if (g_IsContainsBill) strPBFS = "4";
            }
            else
            {
                g_IsZHPG = false;
            }
            // Written after the branch, so the bill-adjusted code ("3" or "4") is what appears.
            // getPBBFSetElement re-reads the raw 评标方法 and applies its own bill adjustment.
            tempEle.SetAttribute("MarkValue", strPBFS);
            ele.AppendChild(tempEle);
            //'采购代理机构
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "16");
            tempEle.SetAttribute("BookMarkName", "采购代理机构");
            string daiLiJG = GetBiaoShuValue("采购代理机构");
            // Falls back to "0" when 采购代理机构 is empty, so this MarkValue is never empty, unlike the
            // root attribute ZhaoBiaoDL.
            if (string.IsNullOrEmpty(daiLiJG)) daiLiJG = "0";
            tempEle.SetAttribute("MarkValue", daiLiJG);
            ele.AppendChild(tempEle);

            //'采购人
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "17");
            tempEle.SetAttribute("BookMarkName", "采购人");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("采购人"));
            ele.AppendChild(tempEle);

            //'xml_ProjectName
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "18");
            tempEle.SetAttribute("BookMarkName", "项目名称+标段名称");
            // Plain concatenation with no separator: 项目名称 "A" and 标段名称 "B" give "AB". If both are
            // missing, the value is empty.
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("项目名称") + GetBiaoShuValue("标段名称"));
            ele.AppendChild(tempEle);

            //'标段编号
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "19");
            tempEle.SetAttribute("BookMarkName", "标段编号");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("标段编号"));
            ele.AppendChild(tempEle);

            //招标内容
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "20");
            tempEle.SetAttribute("BookMarkName", "招标内容");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("招标内容"));
            ele.AppendChild(tempEle);

            //'采购标段预算
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "21");
            tempEle.SetAttribute("BookMarkName", "采购标段预算");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("采购标段预算"));
            ele.AppendChild(tempEle);

            //'采购内容及要求
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "22");
            tempEle.SetAttribute("BookMarkName", "服务内容及要求");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("服务内容及要求"));
            ele.AppendChild(tempEle);

            //'供应商资格条件
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "23");
            tempEle.SetAttribute("BookMarkName", "资格条件");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("资格条件"));
            ele.AppendChild(tempEle);

            //'特定条件
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            string strTDTJ = GetBiaoShuValue("特定条件描述");
            // An empty 特定条件描述 becomes "无", so this bookmark never gets an empty MarkValue.
            if (string.IsNullOrEmpty(strTDTJ)) strTDTJ = "无";
            tempEle.SetAttribute("Xh", "24");
            tempEle.SetAttribute("BookMarkName", "特定条件");
            tempEle.SetAttribute("MarkValue", strTDTJ);
            ele.AppendChild(tempEle);

            //是否集中考察现场
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "25");
            tempEle.SetAttribute("BookMarkName", "集中考察现场");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("集中考察现场"));
            ele.AppendChild(tempEle);

            //考察时间
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            string kcsj=GetBiaoShuValue("考察时间");
            // The check keeps an empty 考察时间 away from FormatTimeString, which would throw on it.
            // An empty value is written as an empty MarkValue instead.
            if (!string.IsNullOrEmpty(kcsj)) kcsj=FormatTimeString(kcsj);
            tempEle.SetAttribute("Xh", "26");
            tempEle.SetAttribute("BookMarkName", "考察时间");
            tempEle.SetAttribute("MarkValue", kcsj);
            ele.AppendChild(tempEle);
            //考察地点
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "27");
            tempEle.SetAttribute("BookMarkName", "考察地点");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("考察地点"));
            ele.AppendChild(tempEle);

            //其他要求
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "28");
            tempEle.SetAttribute("BookMarkName", "其他要求");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("其他要求"));
            ele.AppendChild(tempEle);

            //采购联系人
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "29");
            tempEle.SetAttribute("BookMarkName", "采购联系人");
            // The bookmark 采购联系人 is filled from the key 采购人联系人. Xh 30 to 33 likewise read keys
            // that differ from their BookMarkName.
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("采购人联系人"));
            ele.AppendChild(tempEle);

            //采购联系电话
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "30");
            tempEle.SetAttribute("BookMarkName", "采购联系电话");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("采购人联系电话"));
            ele.AppendChild(tempEle);

            //采购代理联系电话
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "31");
            tempEle.SetAttribute("BookMarkName", "采购代理联系电话");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("采购代理机构联系电话"));
            ele.AppendChild(tempEle);

            //采购代理机构地址
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "32");
            tempEle.SetAttribute("BookMarkName", "采购代理机构地址");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("采购代理机构地址"));
            ele.AppendChild(tempEle);

            //开标地点
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "33");
            tempEle.SetAttribute("BookMarkName", "开标地点");
            tempEle.SetAttribute("MarkValue", GetBiaoShuValue("开标地点描述"));
            ele.AppendChild(tempEle);

            //发布方式----"发布方式"
            string strBG = "0";
            // Only g_nDYType exactly 1 writes "1". getZBFileTender tests g_nDYType > 0 instead, so
            // nDYType 2 adds the 答疑说明文件 entry there while this value stays "0".
            if (g_nDYType == 1) strBG = "1";
            tempEle = pDoc.CreateElement("", "ZBInfoMx", "");
            tempEle.SetAttribute("Xh", "34");
            tempEle.SetAttribute("BookMarkName", "是否需要发布变更公告");
            tempEle.SetAttribute("MarkValue", strBG);
            ele.AppendChild(tempEle);

            return ele;
        }
        #endregion

        #region 2.生成评分方法
        #region 生成评标办法设置Element
        /// <summary>
        /// Maps 评标方法 to a PBBFCode: "1" gives NJZHPG and "2" gives NJZDJ, each with a trailing Q
        /// when a bill was embedded. Any other value leaves PBBFCode empty. The method re-reads
        /// 评标方法 instead of using g_IsZHPG and depends on g_IsContainsBill, so it must run after the
        /// bill step.
        /// </summary>
        private XmlElement getPBBFSetElement(XmlDocument pDoc)
        {
            XmlElement pfMethodEles = pDoc.CreateElement("", "PBBFSet", "");
            string strPBi=GetBiaoShuValue("评标方法");
            string strPBFS = string.Empty;
            if (strPBi == "1") 
            {
                strPBFS = "NJZHPG";
                // This is the same flag that turned "1" into "3" in ZBInfo Xh 15, so the two
                // sections agree on whether a bill is present.
                if(g_IsContainsBill) strPBFS="NJZHPGQ";
            }
            else if(strPBi == "2")
            {   
                strPBFS = "NJZDJ";
                if (g_IsContainsBill) strPBFS = "NJZDJQ";
            }
            string strLX=GetBiaoShuValue("技术标是否暗标");
            // Apart from PBBFCode and TechAB, which copies 技术标是否暗标 as entered, every attribute
            // below is a constant written the same way on each call.
            pfMethodEles.SetAttribute("PBBFCode", strPBFS);
            pfMethodEles.SetAttribute("IsAllowZGYS", "1");
            pfMethodEles.SetAttribute("TechAB", strLX);
            pfMethodEles.SetAttribute("EconPFLX", "1");
            pfMethodEles.SetAttribute("TechPFLX", "1");
            pfMethodEles.SetAttribute("ZHPFLX", "1");
            pfMethodEles.SetAttribute("QTPFLX", "1");
            pfMethodEles.SetAttribute("PWS", "0");
            pfMethodEles.SetAttribute("EconomicPWS", "-1");
            pfMethodEles.SetAttribute("ZhPWS", "-1");
            pfMethodEles.SetAttribute("QTPWS", "0");
            pfMethodEles.SetAttribute("TechPassRate", "0");
            pfMethodEles.SetAttribute("TechAllPassRate", "0");
            pfMethodEles.SetAttribute("TechPassPoint", "0");
            pfMethodEles.SetAttribute("ZiGeYsPassPoint", "0");
            pfMethodEles.SetAttribute("IsDaFenPanDingPass", "0");
            pfMethodEles.SetAttribute("bIsNeedShuangXinFeng", "0");
            pfMethodEles.SetAttribute("Remark", "0");
            return pfMethodEles;
        }
        #endregion
        #region 生成资格性文件检查要求
        /// <summary>
        /// Builds the qualification review list as CBPSMX rows under a CBPS with PSType 5. Xh comes
        /// from nCheckNo, which starts at 1 and goes up after each row, so rows stay numbered 1 to
        /// n without gaps even when the optional joint-bid row is left out. Every row is pass/fail
        /// (PingFenMethod "1", IsMustPass "1") and points to a PFDMapUrl code. PFDMapDesp is always
        /// empty.
        /// </summary>
        private XmlElement getZigeCheckElement(XmlDocument pDoc)
        {
            XmlElement pCheckEles = pDoc.CreateElement("", "CBPS", "");
            //0--封面，1--符合性文件检查材料评审项标，2--技术性能要求，3--商务要求检查评审项标，4--经济评审检查项标，
            //5--资格性文件检查材料评审项标，6--文件完整性检查项标,7--实质性要求响应表,8--实质性项标
            pCheckEles.SetAttribute("PSType", "5");

            int nCheckNo = 1;

            //'营业执照---文档出处
            XmlElement tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "营业执照");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第4.1.（1）条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.05");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);

            //'财务状况---文档出处
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "财务状况");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第4.1.（2）条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.10");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);

            //'必要的设备和专业技术能力---文档出处
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "必须的设备和专业技术能力");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第4.1.（3）条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.11");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);

            //'缴纳税收和社会保障---文档出处
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            // The literal "4" equals nCheckNo at this point, because exactly three rows come
            // before it. nCheckNo is still incremented below, so the following rows continue at 5.
            tempCBEle.SetAttribute("Xh", "4");
            tempCBEle.SetAttribute("PSYS", "缴纳税收和社会保障");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第4.1.（4）条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.07");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);

            //'无重大违法记录证明---文档出处
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "无重大违法记录证明");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第4.1.（5）条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.12");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);

            //'资质证明---文档出处
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "资质证明");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第4.1.（6）条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.13");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);

            //'采购人要求的特定条件---文档出处
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "采购人要求的特定条件");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第4.2条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.14");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);


            //'联合体情况 

            if (GetBiaoShuValue("是否接受联合体投标") == "1")
            {

                // Added only when 是否接受联合体投标 is exactly "1". With it, the last two rows are Xh 9
                // and 10. Without it they are 8 and 9, so the list has either nine or ten rows.
                tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
                tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
                tempCBEle.SetAttribute("PSYS", "联合体投标");
                tempCBEle.SetAttribute("PSBZ", "符合第二章第7条要求");
                tempCBEle.SetAttribute("PingFenMethod", "1");
                tempCBEle.SetAttribute("IsMustPass", "1");
                tempCBEle.SetAttribute("PFDMapUrl", "1.03");
                tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
                nCheckNo += 1;
                pCheckEles.AppendChild(tempCBEle);
            }

            //'法律法规规定的其他情形
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "法律法规规定的其他情形");
            tempCBEle.SetAttribute("PSBZ", "未出现第二章第21.2.1条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.01");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            // The two final rows share PFDMapUrl "1.01" with each other. The codes are written as
            // given and not checked against anything.
            pCheckEles.AppendChild(tempCBEle);

            //'标书完整性.
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", nCheckNo.ToString());
            tempCBEle.SetAttribute("PSYS", "标书完整性");
            tempCBEle.SetAttribute("PSBZ", "符合第二章第9至11条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.01");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            nCheckNo += 1;
            pCheckEles.AppendChild(tempCBEle);

            //'--------------------------------------------------------------------
            return pCheckEles;
        }
        #endregion

        #region 符合性审查要求
        /// <summary>
        /// Builds the compliance review list under a CBPS with PSType 6. Its ten rows are fixed,
        /// numbered with literal Xh "1" to "10", and read nothing from the lookup lists, so this
        /// element is identical on every call. All rows are pass/fail like the qualification list.
        /// PFDMapUrl holds either a dotted numeric code or a letter code such as KBJL, written
        /// unchanged.
        /// </summary>
        private XmlElement getFuhexingCheckElement(XmlDocument pDoc)
        {
            XmlElement pCheckEles = pDoc.CreateElement("", "CBPS", "");
            //0--封面，1--符合性文件检查材料评审项标，2--技术性能要求，3--商务要求检查评审项标，4--经济评审检查项标，
            //5--资格性文件检查材料评审项标，6--文件完整性检查项标, 7--实质性要求响应表, 8--实质性项标
            pCheckEles.SetAttribute("PSType", "6");

            //'投标保证金
            XmlElement tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "1");
            tempCBEle.SetAttribute("PSYS", "投标保证金");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第7条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "KBJL");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);


            //'投标文件的签署
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "2");
            tempCBEle.SetAttribute("PSYS", "投标文件签署");
            tempCBEle.SetAttribute("PSBZ", "符合第二章第16条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "KBJL");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'投标文件的加密
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "3");
            tempCBEle.SetAttribute("PSYS", "投标文件加密");
            tempCBEle.SetAttribute("PSBZ", "符合第二章第17条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "TBJM");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'投标价格
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "4");
            tempCBEle.SetAttribute("PSYS", "投标总价");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第2条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.01");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'服务承诺
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "5");
            tempCBEle.SetAttribute("PSYS", "服务承诺");
            tempCBEle.SetAttribute("PSBZ", "符合第一章第3条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.22");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'付款条件
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "6");
            tempCBEle.SetAttribute("PSYS", "付款条件");
            tempCBEle.SetAttribute("PSBZ", "符合第五章第8.3条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.16");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'??.投标文件的价格组成
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "7");
            tempCBEle.SetAttribute("PSYS", "投标文件的价格组成");
            tempCBEle.SetAttribute("PSBZ", "符合第二章第12条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.25");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'实质性要求
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "8");
            tempCBEle.SetAttribute("PSYS", "实质性要求");
            tempCBEle.SetAttribute("PSBZ", "符合第二章第21.2.2.2条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.01");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'其他实质性要求
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "9");
            tempCBEle.SetAttribute("PSYS", "其他实质性要求");
            tempCBEle.SetAttribute("PSBZ", "符合第二章第21.2.2.4条要求");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "1.01");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            //'雷同性评审
            tempCBEle = pDoc.CreateElement("", "CBPSMX", "");
            tempCBEle.SetAttribute("Xh", "10");
            tempCBEle.SetAttribute("PSYS", "雷同性评审");
            tempCBEle.SetAttribute("PSBZ", "不同供应商的投标文件及投标文件制作过程未出现雷同的情况");
            tempCBEle.SetAttribute("PingFenMethod", "1");
            tempCBEle.SetAttribute("IsMustPass", "1");
            tempCBEle.SetAttribute("PFDMapUrl", "BSLT");
            tempCBEle.SetAttribute("PFDMapDesp", string.Empty);
            pCheckEles.AppendChild(tempCBEle);

            // Unlike getZigeCheckElement, there is no counter here, so inserting a row means
            // renumbering the literal Xh values after it by hand.
            return pCheckEles;
        }
        #endregion

        #region 生成信息性评审要求
        /// <summary>
        /// Called only when g_IsZHPG is true, that is, when 评标方法 is "1". Each child helper reads
        /// only the lookup lists, not the other sections. The append order therefore decides only
        /// the layout: ZFSet, EconomicPS, TechPS, Zhps, Qtps.
        /// </summary>
        private XmlElement getXXPSElement(XmlDocument pDoc)
        {
            XmlElement pEleEx = pDoc.CreateElement("", "XXPS", "");
            //静态标
            pEleEx.AppendChild(getZFSetElement(pDoc));//生成综合分Set
            //动态标
            pEleEx.AppendChild(getEconomicPSElement(pDoc));//生成(经济标)信息性评审XXPS
            pEleEx.AppendChild(getTechPSElement(pDoc));//生成(技术标)信息性评审XXPS
            pEleEx.AppendChild(getZhpsElement(pDoc));//生成(综合标)信息性评审XXPS
            pEleEx.AppendChild(getQtpsESElement(pDoc));//生成其他标信息性评审XXPS

            return pEleEx;
        }

        //'生成综合分Set
        private XmlElement getZFSetElement(XmlDocument pDoc)
        {
            // Six ZFMX score totals, numbered Xh 1 to 6. ZfLx is "1" for price, "2" for service
            // and "3" for the other four. Each Fz is copied as text from its lookup key, and the
            // six are not summed or checked against each other.
            XmlElement ele = pDoc.CreateElement("", "ZFSet", "");

            ele.AppendChild(getBaoJiaPingFengElement(pDoc));
            ele.AppendChild(getFuWuPingFengElement(pDoc));
            ele.AppendChild(getYeJiPingFengElement(pDoc));
            ele.AppendChild(getCaiWuPingFengElement(pDoc));
            ele.AppendChild(getXinYuPingFengElement(pDoc));

            ele.AppendChild(getXiangyingPingFengElement(pDoc));

            return ele;
        }

        private XmlElement getBaoJiaPingFengElement(XmlDocument pDoc)
        {
            // The same 详细评审报价评分 value also appears in the Psbz text of getEconomicCSElement.
            string strScore = GetBiaoShuValue("详细评审报价评分");
            XmlElement ele = pDoc.CreateElement("", "ZFMX", "");
            ele.SetAttribute("Xh", "1");
            ele.SetAttribute("ZfName", "报价评分");
            ele.SetAttribute("ZfLx", "1");
            ele.SetAttribute("Fz", strScore);
            return ele;
        }

        private XmlElement getFuWuPingFengElement(XmlDocument pDoc)
        {
            //技术
            string strScore = GetBiaoShuValue("详细评审服务评分总分");
            XmlElement ele = pDoc.CreateElement("", "ZFMX", "");
            ele.SetAttribute("Xh", "2");
            ele.SetAttribute("ZfName", "服务评分");
            ele.SetAttribute("ZfLx", "2");
            ele.SetAttribute("Fz", strScore);
            return ele;
        }

        private XmlElement getYeJiPingFengElement(XmlDocument pDoc)
        {
            // The 业绩, 财务状况 and 信誉 totals read here are reused as the MaxDF values of the three
            // ZhCS header rows in getZhCSElement.
            string strScore = GetBiaoShuValue("详细评审业绩评分总分");
            XmlElement ele = pDoc.CreateElement("", "ZFMX", "");
            ele.SetAttribute("Xh", "3");
            ele.SetAttribute("ZfName", "业绩评分");
            ele.SetAttribute("ZfLx", "3");
            ele.SetAttribute("Fz", strScore);
            return ele;
        }

        private XmlElement getCaiWuPingFengElement(XmlDocument pDoc)
        {
            string strScore = GetBiaoShuValue("详细评审财务状况评分总分");
            XmlElement ele = pDoc.CreateElement("", "ZFMX", "");
            ele.SetAttribute("Xh", "4");
            ele.SetAttribute("ZfName", "财务状况");
            ele.SetAttribute("ZfLx", "3");
            ele.SetAttribute("Fz", strScore);
            return ele;
        }
        private XmlElement getXinYuPingFengElement(XmlDocument pDoc)
        {
            string strScore = GetBiaoShuValue("详细评审信誉评分总分");
            XmlElement ele = pDoc.CreateElement("", "ZFMX", "");
            ele.SetAttribute("Xh", "5");
            ele.SetAttribute("ZfName", "信誉");
            ele.SetAttribute("ZfLx", "3");
            ele.SetAttribute("Fz", strScore);
            return ele;

        }
        private XmlElement getXiangyingPingFengElement(XmlDocument pDoc)
        {
            // The same value drives MaxDF and the score in the Psbz text of getQtpsCSElement.
            string strScore = GetBiaoShuValue("详细评审招标文件响应评分");
            XmlElement ele = pDoc.CreateElement("", "ZFMX", "");
            ele.SetAttribute("Xh", "6");
            ele.SetAttribute("ZfName", "对招标文件的响应程度");
            ele.SetAttribute("ZfLx", "3");
            ele.SetAttribute("Fz", strScore);
            return ele;
        }

        //'生成(经济标)信息性评审XXPS
        private XmlElement getEconomicPSElement(XmlDocument pDoc)
        {
            // EconomicPS always holds exactly one EconomicCS child, the price row.
            XmlElement ele = pDoc.CreateElement("", "EconomicPS", "");
            ele.AppendChild(getEconomicCSElement(pDoc));
            return ele;
        }

        /// <summary>
        /// Describes one price row that is calculated automatically (AutoCalc "1"). MaxDF is fixed
        /// at "30". The score read from 详细评审报价评分 is used only inside the Psbz text. The formula GS
        /// and the base-price rule JZZGS are constants written unchanged.
        /// </summary>
        private XmlElement getEconomicCSElement(XmlDocument pDoc)
        {
            XmlElement ele = pDoc.CreateElement("", "EconomicCS", "");
            ele.SetAttribute("Xh", "1");
            ele.SetAttribute("Psys", "投标报价");
            ele.SetAttribute("IsZJF", "1");
            ele.SetAttribute("AutoCalc", "1");
            ele.SetAttribute("DFFS", "1");
            ele.SetAttribute("MinDF", "0");
            ele.SetAttribute("MaxDF", "30");
            ele.SetAttribute("JZZGS", "LeastNew");
            ele.SetAttribute("JZZGSParams", string.Empty);
            ele.SetAttribute("GS", "(A/B)*P");
            ele.SetAttribute("GSParams", string.Empty);
            ele.SetAttribute("ZHDJGS", string.Empty);
            ele.SetAttribute("ZHDJParams", string.Empty);

            string strScore = GetBiaoShuValue("详细评审报价评分");
            // The score is inserted as text at {0}: a value of 20 gives "…投标报价)×20×100%（小数点保留两位）".
            // An empty value leaves "×" followed directly by "×100%".
            string strPSBZ = string.Format("采用低价优先法计算，即满足招标文件要求（通过资格性审查和符合性审查）且价格最低的评标价 (指修正及价格扣除后报价)为评标基准价，其价格分为满分。其他投标人的价格分按照下列公式计算：\r\n投标报价得分=(评标基准价／投标报价)×{0}×100%（小数点保留两位）", strScore);
            ele.SetAttribute("Psbz", strPSBZ);
            ele.SetAttribute("EconomicPWS", "0");
            ele.SetAttribute("PingFenMethod", "0");
            ele.SetAttribute("IsMustPass", "0");
            ele.SetAttribute("PFDMapUrl", string.Empty);
            ele.SetAttribute("PFDDangCi", "0");//新添评审档次标题
            ele.SetAttribute("PFDMapDesp", string.Empty);

            return ele;
        }

        //'生成(技术标)信息性评审XXPS
        private XmlElement getTechPSElement(XmlDocument pDoc)
        {
            // getTechCSElement appends the header and detail rows straight into ele through the
            // ref parameter and does not replace it.
            XmlElement ele = pDoc.CreateElement("", "TechPS", "");
            getTechCSElement(pDoc, ref ele);
            return ele;
        }

        /// <summary>
        /// Writes one TechCS header row (Xh "1") whose MaxDF is the service total and whose
        /// PingFenMethod is the method ID as entered. It then expands the 详细评审服务评分 JSON into detail
        /// rows according to that ID. IDs "2", "3" and "4" pick the three expanders; any other ID,
        /// including an empty one, leaves only the header. Because the header is appended first, Xh
        /// "1" always precedes "1.1", "1.2" and so on.
        /// </summary>
        private void getTechCSElement(XmlDocument pDoc, ref XmlElement pTechEs)
        {
            string js = GetBiaoShuValue("详细评审服务评分");
            string strPFFS = GetBiaoShuValue("详细评审服务评分方法ID");
            //'增加分值总额
            XmlElement tempEle = pDoc.CreateElement("", "TechCS", "");
            tempEle.SetAttribute("Xh", "1");
            tempEle.SetAttribute("Psys", "服务评分");
            tempEle.SetAttribute("Psbz", " ");
            // The header's MaxDF is the service total as entered. The detail rows' own maxima are
            // not summed or compared with it.
            tempEle.SetAttribute("MaxDF", GetBiaoShuValue("详细评审服务评分总分"));
            tempEle.SetAttribute("MinDF", "0");
            tempEle.SetAttribute("TechPWS", "0");
            // The method ID is written unchanged, so an unexpected ID still shows up here even
            // though the switch adds no detail rows for it.
            tempEle.SetAttribute("PingFenMethod", strPFFS);
            tempEle.SetAttribute("PFDMapUrl", "1.22");
            tempEle.SetAttribute("IsMustPass", "0");
            tempEle.SetAttribute("PFDDangCi", " ");//新添评审档次标题
            tempEle.SetAttribute("PFDMapDesp", string.Empty);
            pTechEs.AppendChild(tempEle);

            switch (strPFFS)
            {
                case "2": //按各评分因素得分相加 
                    getZJPFTechCSElement(pDoc, ref pTechEs, js);
                    break;
                case "3":  //定档打分
                    getDJPFTechCSElement(pDoc, ref pTechEs, js);
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    getDJZJPFTechCSElement(pDoc, ref pTechEs, js);
                    break;
            }
        }

        /// <summary>
        /// Sum-of-factors detail rows. Each JSON "rows" entry becomes one TechCS with Xh
        /// "1.{xuhao}", so xuhao 3 gives "1.3". Every entry must carry xuhao, PingFenYinSu,
        /// PingFenBiaoZhun, ZuiGaoFen and ZuiDiFen, otherwise InnerText on a null node throws.
        /// As in GetZJPFMS, an empty JSON string adds no rows.
        /// </summary>
        private void getZJPFTechCSElement(XmlDocument pDoc, ref XmlElement pEsElement, string strJson)
        {
            //保存分项内容
            if (string.IsNullOrEmpty(strJson)) return;
            // Json.NET wraps the JSON object in an element named root, and each entry of a JSON
            // array property such as "rows" becomes its own <rows> element, which SelectNodes
            // iterates. JSON without a rows property gives an empty list and no detail rows.
            // Invalid JSON makes DeserializeXmlNode throw, and that exception is not caught in
            // this class.
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            // Rows are appended in JSON order. xuhao only labels them: it is not sorted or checked
            // for duplicates, so two entries with xuhao 1 both become "1.1".
            foreach (XmlNode item in tempEs)
            {
                XmlNode xuhao = item.SelectSingleNode("xuhao");
                string strXuHao = string.Format("1.{0}", xuhao.InnerText);

                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;
                XmlNode zgf = item.SelectSingleNode("ZuiGaoFen");
                string strZgf = zgf.InnerText;
                XmlNode zdf = item.SelectSingleNode("ZuiDiFen");
                string strZdf = zdf.InnerText;

                XmlElement ele = pDoc.CreateElement("", "TechCS", "");
                ele.SetAttribute("Xh", strXuHao);
                ele.SetAttribute("Psys", strPFYS);
                ele.SetAttribute("Psbz", strPFBZ);
                ele.SetAttribute("MaxDF", strZgf);
                ele.SetAttribute("MinDF", strZdf);
                ele.SetAttribute("TechPWS", "0");
                // Every detail row written here carries PingFenMethod "2", the ID that selected
                // this expander, whatever the header holds.
                ele.SetAttribute("PingFenMethod", "2");
                ele.SetAttribute("PFDMapUrl", "1.22");
                ele.SetAttribute("IsMustPass", "0");
                ele.SetAttribute("PFDDangCi", " ");//新添评审档次标题
                ele.SetAttribute("PFDMapDesp", string.Empty);

                pEsElement.AppendChild(ele);
            }

        }

        /// <summary>
        /// Grade-based detail rows. Each JSON row needs xuhao, PingFenYinSu, PingFenBiaoZhun and
        /// the four grade scores YouFen, LiangFen, ZhongFen and ChaFen. If any of them is missing,
        /// InnerText on a null node throws NullReferenceException. Xh is "1.{xuhao}", as in the
        /// sum-of-factors expander.
        /// </summary>
        private void getDJPFTechCSElement(XmlDocument pDoc, ref XmlElement pEsElement, string strJson)
        {
            //保存分项内容
            if (string.IsNullOrEmpty(strJson)) return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {

                XmlNode xuhao = item.SelectSingleNode("xuhao");
                string strXuHao = string.Format("1.{0}", xuhao.InnerText);

                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;
                XmlNode you = item.SelectSingleNode("YouFen");
                string strYou = you.InnerText;
                XmlNode liang = item.SelectSingleNode("LiangFen");
                string strLiang = liang.InnerText;
                XmlNode zhong = item.SelectSingleNode("ZhongFen");
                string strZhong = zhong.InnerText;
                XmlNode cha = item.SelectSingleNode("ChaFen");
                string strCha = cha.InnerText;

                // Example: YouFen 10, LiangFen 8, ZhongFen 6 and ChaFen 3 give PFDDangCi
                // "优(~10);良(~8);中(~6);差(~3)", MaxDF "10" and MinDF "3". The values are strings
                // copied as they are, with no numeric check or ordering.
                string strDJ = string.Format("优(~{0});良(~{1});中(~{2});差(~{3})", strYou, strLiang, strZhong, strCha);

                XmlElement ele = pDoc.CreateElement("", "TechCS", "");
                ele.SetAttribute("Xh", strXuHao);
                ele.SetAttribute("Psys", strPFYS);
                ele.SetAttribute("Psbz", strPFBZ);
                ele.SetAttribute("MaxDF", strYou);
                ele.SetAttribute("MinDF", strCha);
                ele.SetAttribute("TechPWS", "0");
                ele.SetAttribute("PingFenMethod", "3");
                ele.SetAttribute("PFDMapUrl", "1.22");
                ele.SetAttribute("IsMustPass", "0");
                ele.SetAttribute("PFDDangCi", strDJ);//新添评审档次标题
                ele.SetAttribute("PFDMapDesp", string.Empty);

                pEsElement.AppendChild(ele);
            }
        }

        /// <summary>
        /// Grade-range detail rows. Besides xuhao, PingFenYinSu and PingFenBiaoZhun, each JSON row
        /// must carry a minimum and a maximum for every grade, eight fields from YouMinFen to
        /// ChaMaxFen. If any is missing, InnerText on a null node throws.
        /// </summary>
        private void getDJZJPFTechCSElement(XmlDocument pDoc, ref XmlElement pEsElement, string strJson)
        {
            //保存分项内容
            if (string.IsNullOrEmpty(strJson)) return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {
                XmlNode xuhao = item.SelectSingleNode("xuhao");
                string strXuHao = string.Format("1.{0}", xuhao.InnerText);

                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;

                XmlNode you_min = item.SelectSingleNode("YouMinFen");
                string stryou_min = you_min.InnerText;
                XmlNode you_max = item.SelectSingleNode("YouMaxFen");
                string stryou_max = you_max.InnerText;
                XmlNode liang_min = item.SelectSingleNode("LiangMinFen");
                string strliang_min = liang_min.InnerText;
                XmlNode liang_max = item.SelectSingleNode("LiangMaxFen");
                string strliang_max = liang_max.InnerText;
                XmlNode zhong_min = item.SelectSingleNode("ZhongMinFen");
                string strzhong_min = zhong_min.InnerText;
                XmlNode zhong_max = item.SelectSingleNode("ZhongMaxFen");
                string strzhong_max = zhong_max.InnerText;
                XmlNode cha_min = item.SelectSingleNode("ChaMinFen");
                string strcha_min = cha_min.InnerText;
                XmlNode cha_max = item.SelectSingleNode("ChaMaxFen");
                string strcha_max = cha_max.InnerText;


                // Example: bounds 8/10, 6/8, 4/6 and 0/4 give "优(8~10);良(6~8);中(4~6);差(0~4)".
                // MaxDF takes YouMaxFen ("10") and MinDF takes ChaMinFen ("0"), so the row spans
                // from the top of the best grade to the bottom of the worst.
                string strDJ = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7})", stryou_min
                                                                                            , stryou_max
                                                                                            , strliang_min
                                                                                            , strliang_max
                                                                                            , strzhong_min
                                                                                            , strzhong_max
                                                                                            , strcha_min
                                                                                            , strcha_max);

                XmlElement ele = pDoc.CreateElement("", "TechCS", "");
                ele.SetAttribute("Xh", strXuHao);
                ele.SetAttribute("Psys", strPFYS);
                ele.SetAttribute("Psbz", strPFBZ);
                ele.SetAttribute("MaxDF", stryou_max);
                ele.SetAttribute("MinDF", strcha_min);
                ele.SetAttribute("TechPWS", "0");
                ele.SetAttribute("PingFenMethod", "4");
                ele.SetAttribute("PFDMapUrl", "1.22");
                ele.SetAttribute("IsMustPass", "0");
                ele.SetAttribute("PFDDangCi", strDJ);//新添评审档次标题
                ele.SetAttribute("PFDMapDesp", string.Empty);

                pEsElement.AppendChild(ele);
            }
        }


        //'生成(综合标)信息性评审XXPS
        private XmlElement getZhpsElement(XmlDocument pDoc)
        {
            // getZhCSElement appends all three header rows and their detail rows directly into
            // ele.
            XmlElement ele = pDoc.CreateElement("", "Zhps", "");
            getZhCSElement(pDoc, ref ele);
            return ele;
        }

        /// <summary>
        /// Writes three header rows in a fixed order: 业绩 (Xh 1, PFDMapUrl 1.08), 财务状况 (Xh 2, 1.10)
        /// and 信誉 (Xh 3, 1.09). After each header it appends that block's detail rows, so the
        /// children come out as 1, 1.x…, 2, 2.x…, 3, 3.x…. Each block reads its own JSON, method ID
        /// and total. An ID other than "2", "3" or "4" leaves that block as a header only.
        /// </summary>
        private void getZhCSElement(XmlDocument pDoc, ref XmlElement pZhEs)
        {
            //业绩
            string js = GetBiaoShuValue("详细评审业绩评分");
            string strPFFS = GetBiaoShuValue("详细评审业绩评分方法ID");
            //'增加分值总额
            XmlElement tempEle = pDoc.CreateElement("", "ZhCS", "");
            tempEle.SetAttribute("Xh", "1");
            tempEle.SetAttribute("Psys", "业绩评分");
            tempEle.SetAttribute("Psbz", " ");
            tempEle.SetAttribute("MaxDF", GetBiaoShuValue("详细评审业绩评分总分"));
            tempEle.SetAttribute("MinDF", "0");
            tempEle.SetAttribute("ZhPWS", "0");
            tempEle.SetAttribute("PingFenMethod", strPFFS);
            tempEle.SetAttribute("PFDMapUrl", "1.08");
            tempEle.SetAttribute("IsMustPass", "0");
            tempEle.SetAttribute("PFDDangCi", " ");//新添评审档次标题
            // The headers use a single space for PFDMapDesp, while the detail rows written by the
            // expanders use an empty string.
            tempEle.SetAttribute("PFDMapDesp", " ");
            pZhEs.AppendChild(tempEle);

            switch (strPFFS)
            {
                case "2": //按各评分因素得分相加 
                    // The Xh prefix and PFDMapUrl passed here repeat the header's own values, so
                    // each detail row carries the same map code as its header.
                    getZJPFZhCSElement(pDoc, ref pZhEs, js, "1", "1.08");
                    break;
                case "3":  //定档打分
                    getDJPFZhCSElement(pDoc, ref pZhEs, js, "1", "1.08");
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    getDJZJPFZhCSElement(pDoc, ref pZhEs, js, "1", "1.08");
                    break;
            }

            //财务状况
            string strCWFF = GetBiaoShuValue("详细评审财务状况评分");
            string strCWFF_PFFSID = GetBiaoShuValue("详细评审财务状况评分方法ID");
            //'增加分值总额
            tempEle = pDoc.CreateElement("", "ZhCS", "");
            tempEle.SetAttribute("Xh", "2");
            tempEle.SetAttribute("Psys", "财务状况");
            tempEle.SetAttribute("Psbz", " ");
            tempEle.SetAttribute("MaxDF", GetBiaoShuValue("详细评审财务状况评分总分"));
            tempEle.SetAttribute("MinDF", "0");
            tempEle.SetAttribute("ZhPWS", "0");
            tempEle.SetAttribute("PingFenMethod", strCWFF_PFFSID);
            tempEle.SetAttribute("PFDMapUrl", "1.10");
            tempEle.SetAttribute("IsMustPass", "0");
            tempEle.SetAttribute("PFDDangCi", " ");//新添评审档次标题
            tempEle.SetAttribute("PFDMapDesp", " ");
            pZhEs.AppendChild(tempEle);

            switch (strCWFF_PFFSID)
            {
                case "2": //按各评分因素得分相加 
                    getZJPFZhCSElement(pDoc, ref pZhEs, strCWFF, "2", "1.10");
                    break;
                case "3":  //定档打分
                    getDJPFZhCSElement(pDoc, ref pZhEs, strCWFF, "2", "1.10");
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    getDJZJPFZhCSElement(pDoc, ref pZhEs, strCWFF, "2", "1.10");
                    break;
            }

            //信誉
            string strXYFF = GetBiaoShuValue("详细评审信誉评分");
            string strXYFF_PFFSID = GetBiaoShuValue("详细评审信誉评分方法ID");
            //'增加分值总额
            tempEle = pDoc.CreateElement("", "ZhCS", "");
            tempEle.SetAttribute("Xh", "3");
            tempEle.SetAttribute("Psys", "信誉");
            tempEle.SetAttribute("Psbz", " ");
            tempEle.SetAttribute("MaxDF", GetBiaoShuValue("详细评审信誉评分总分"));
            tempEle.SetAttribute("MinDF", "0");
            tempEle.SetAttribute("ZhPWS", "0");
            tempEle.SetAttribute("PingFenMethod", strXYFF_PFFSID);
            tempEle.SetAttribute("PFDMapUrl", "1.09");
            tempEle.SetAttribute("IsMustPass", "0");
            tempEle.SetAttribute("PFDDangCi", " ");//新添评审档次标题
            tempEle.SetAttribute("PFDMapDesp", " ");
            pZhEs.AppendChild(tempEle);

            switch (strXYFF_PFFSID)
            {
                case "2": //按各评分因素得分相加 
                    getZJPFZhCSElement(pDoc, ref pZhEs, strXYFF, "3", "1.09");
                    break;
                case "3":  //定档打分
                    getDJPFZhCSElement(pDoc, ref pZhEs, strXYFF, "3", "1.09");
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    getDJZJPFZhCSElement(pDoc, ref pZhEs, strXYFF, "3", "1.09");
                    break;
            }

        }

        /// <summary>
        /// Same parsing and required fields as getZJPFTechCSElement, but the rows are ZhCS elements
        /// with ZhPWS instead of TechPWS. Xh is "{strzXh}.{xuhao}", and PFDMapUrl comes from the
        /// caller instead of being fixed.
        /// </summary>
        private void getZJPFZhCSElement(XmlDocument pDoc, ref XmlElement pEsElement, string strJson, string strzXh, string strPFDMapUrl)
        {
            //保存分项内容
            if (string.IsNullOrEmpty(strJson)) return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {
                XmlNode xuhao = item.SelectSingleNode("xuhao");
                // Example: strzXh "2" and xuhao 3 give "2.3". An empty xuhao gives "2.".
                string strXuHao = string.Format("{0}.{1}", strzXh, xuhao.InnerText);

                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;
                XmlNode zgf = item.SelectSingleNode("ZuiGaoFen");
                string strZgf = zgf.InnerText;
                XmlNode zdf = item.SelectSingleNode("ZuiDiFen");
                string strZdf = zdf.InnerText;

                XmlElement ele = pDoc.CreateElement("", "ZhCS", "");
                ele.SetAttribute("Xh", strXuHao);
                ele.SetAttribute("Psys", strPFYS);
                ele.SetAttribute("Psbz", strPFBZ);
                ele.SetAttribute("MaxDF", strZgf);
                ele.SetAttribute("MinDF", strZdf);
                ele.SetAttribute("ZhPWS", "0");
                ele.SetAttribute("PingFenMethod", "2");
                ele.SetAttribute("PFDMapUrl", strPFDMapUrl);
                ele.SetAttribute("IsMustPass", "0");
                ele.SetAttribute("PFDDangCi", " ");//新添评审档次标题
                ele.SetAttribute("PFDMapDesp", string.Empty);

                pEsElement.AppendChild(ele);
            }

        }

        /// <summary>
        /// Grade-based ZhCS rows built like getDJPFTechCSElement. The four grade scores are
        /// required, the grade text takes the same form, MaxDF is YouFen and MinDF is ChaFen. The
        /// Xh prefix and PFDMapUrl come from the block that calls it.
        /// </summary>
        private void getDJPFZhCSElement(XmlDocument pDoc, ref XmlElement pEsElement, string strJson, string strzXh, string strPFDMapUrl)
        {
            //保存分项内容
            if (string.IsNullOrEmpty(strJson)) return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {

                XmlNode xuhao = item.SelectSingleNode("xuhao");
                string strXuHao = string.Format("{0}.{1}", strzXh, xuhao.InnerText);

                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;
                XmlNode you = item.SelectSingleNode("YouFen");
                string strYou = you.InnerText;
                XmlNode liang = item.SelectSingleNode("LiangFen");
                string strLiang = liang.InnerText;
                XmlNode zhong = item.SelectSingleNode("ZhongFen");
                string strZhong = zhong.InnerText;
                XmlNode cha = item.SelectSingleNode("ChaFen");
                string strCha = cha.InnerText;

                string strDJ = string.Format("优(~{0});良(~{1});中(~{2});差(~{3})", strYou, strLiang, strZhong, strCha);

                XmlElement ele = pDoc.CreateElement("", "ZhCS", "");
                ele.SetAttribute("Xh", strXuHao);
                ele.SetAttribute("Psys", strPFYS);
                ele.SetAttribute("Psbz", strPFBZ);
                ele.SetAttribute("MaxDF", strYou);
                ele.SetAttribute("MinDF", strCha);
                ele.SetAttribute("ZhPWS", "0");
                ele.SetAttribute("PingFenMethod", "3");
                ele.SetAttribute("PFDMapUrl", strPFDMapUrl);
                ele.SetAttribute("IsMustPass", "0");
                ele.SetAttribute("PFDDangCi", strDJ);//新添评审档次标题
                ele.SetAttribute("PFDMapDesp", string.Empty);

                pEsElement.AppendChild(ele);
            }
        }

        /// <summary>
        /// Grade-range ZhCS rows built like getDJZJPFTechCSElement. All eight min/max fields are
        /// required, MaxDF is YouMaxFen and MinDF is ChaMinFen. The Xh prefix and PFDMapUrl come
        /// from the calling block, for example "3" and "1.09" for 信誉.
        /// </summary>
        private void getDJZJPFZhCSElement(XmlDocument pDoc, ref XmlElement pEsElement, string strJson, string strzXH, string strPFDMapUrl)
        {
            //保存分项内容
            if (string.IsNullOrEmpty(strJson)) return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {
                XmlNode xuhao = item.SelectSingleNode("xuhao");
                string strXuHao = string.Format("{0}.{1}", strzXH, xuhao.InnerText);

                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;

                XmlNode you_min = item.SelectSingleNode("YouMinFen");
                string stryou_min = you_min.InnerText;
                XmlNode you_max = item.SelectSingleNode("YouMaxFen");
                string stryou_max = you_max.InnerText;
                XmlNode liang_min = item.SelectSingleNode("LiangMinFen");
                string strliang_min = liang_min.InnerText;
                XmlNode liang_max = item.SelectSingleNode("LiangMaxFen");
                string strliang_max = liang_max.InnerText;
                XmlNode zhong_min = item.SelectSingleNode("ZhongMinFen");
                string strzhong_min = zhong_min.InnerText;
                XmlNode zhong_max = item.SelectSingleNode("ZhongMaxFen");
                string strzhong_max = zhong_max.InnerText;
                XmlNode cha_min = item.SelectSingleNode("ChaMinFen");
                string strcha_min = cha_min.InnerText;
                XmlNode cha_max = item.SelectSingleNode("ChaMaxFen");
                string strcha_max = cha_max.InnerText;


                string strDJ = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7})", stryou_min
                                                                                            , stryou_max
                                                                                            , strliang_min
                                                                                            , strliang_max
                                                                                            , strzhong_min
                                                                                            , strzhong_max
                                                                                            , strcha_min
                                                                                            , strcha_max);

                XmlElement ele = pDoc.CreateElement("", "ZhCS", "");
                ele.SetAttribute("Xh", strXuHao);
                ele.SetAttribute("Psys", strPFYS);
                ele.SetAttribute("Psbz", strPFBZ);
                ele.SetAttribute("MaxDF", stryou_max);
                ele.SetAttribute("MinDF", strcha_min);
                ele.SetAttribute("ZhPWS", "0");
                ele.SetAttribute("PingFenMethod", "4");
                ele.SetAttribute("PFDMapUrl", strPFDMapUrl);
                ele.SetAttribute("IsMustPass", "0");
                ele.SetAttribute("PFDDangCi", strDJ);//新添评审档次标题
                ele.SetAttribute("PFDMapDesp", string.Empty);

                pEsElement.AppendChild(ele);
            }
        }

        private XmlElement getQtpsESElement(XmlDocument pDoc)
        {
            // Qtps always holds exactly one QtCS row.
            XmlElement ele = pDoc.CreateElement("", "Qtps", "");
            ele.AppendChild(getQtpsCSElement(pDoc));
            return ele;
        }

        private XmlElement getQtpsCSElement(XmlDocument pDoc)
        {
            // One manually scored row (AutoCalc "0"). MaxDF and the Psbz text both come from
            // 详细评审招标文件响应评分: a value of 5 gives Psbz "最优的得5分，其他酌情评分。" and MaxDF "5". An empty value
            // leaves MaxDF empty and the text reads "最优的得分…".
            string strDF = GetBiaoShuValue("详细评审招标文件响应评分");
            string strPSBZ = string.Format("最优的得{0}分，其他酌情评分。",strDF);
            XmlElement ele = pDoc.CreateElement("", "QtCS", "");
            ele.SetAttribute("Xh", "1");
            ele.SetAttribute("Psys", "对招标文件的响应程度");
            ele.SetAttribute("Psbz", strPSBZ);
            ele.SetAttribute("MinDF", "0");
            ele.SetAttribute("MaxDF", strDF);
            ele.SetAttribute("AutoCalc", "0");
            ele.SetAttribute("JZZGS", " ");
            ele.SetAttribute("JZZGSParams", " ");
            ele.SetAttribute("QTPWS", "0");
            ele.SetAttribute("PingFenMethod", "2");
            ele.SetAttribute("PFDMapUrl", "1.01");
            ele.SetAttribute("IsMustPass", "0");
            ele.SetAttribute("PFDDangCi", " ");//新添评审档次标题
            ele.SetAttribute("PFDMapDesp", " ");
            return ele;

        }

        #endregion

        #region 请求废标条款---------------------------------
        private XmlElement getFBTKElement(XmlDocument pDoc)
        {

            // Always a single FBTKMX row with Xh "1" and FBNR set to one space. Nothing from the
            // lookup lists is used.
            XmlElement ele = pDoc.CreateElement("", "FBTK", "");
            ele.AppendChild(getFBTKMXElement(pDoc));

            return ele;
        }


        private XmlElement getFBTKMXElement(XmlDocument pDoc)
        {

            XmlElement ele = pDoc.CreateElement("", "FBTKMX", "");
            ele.SetAttribute("Xh", "1");
            ele.SetAttribute("FBNR", " ");
            return ele;
        }
        #endregion
        //-------------------------------------------------------------------------
        #endregion

        #region 3.生成招标文件
        private XmlElement getZBFileTender(XmlDocument pDoc)
        {
            // Lists the attached PDF files. The first three entries are always present. 答疑说明文件 is
            // added when g_nDYType is above 0, and 商务标文件 when a bill was embedded. nIndex numbers
            // the entries consecutively: with a bill but no answer file, the bill entry gets Xh 4;
            // with both, it gets Xh 5.
            int nIndex = 1;

            XmlElement ele = pDoc.CreateElement("", "ZBFileTender", "");

            XmlElement tempEle = pDoc.CreateElement("", "ZBFile", "");
            tempEle.SetAttribute("Xh", nIndex.ToString());
            tempEle.SetAttribute("FileName", "招标文件文字部分");
            tempEle.SetAttribute("FileLx", "1");
            tempEle.SetAttribute("TenderLx", "1");
            tempEle.SetAttribute("TenderName", "招标文件文字部分.pdf");
            ele.AppendChild(tempEle);
            nIndex++;

            tempEle = pDoc.CreateElement("", "ZBFile", "");
            tempEle.SetAttribute("Xh", nIndex.ToString());
            tempEle.SetAttribute("FileName", "评标办法细则部分");
            tempEle.SetAttribute("FileLx", "1");
            // TenderLx codes are constants per file kind and are not derived from nIndex, so they
            // keep their values when optional entries are skipped.
            tempEle.SetAttribute("TenderLx", "3");
            tempEle.SetAttribute("TenderName", "评标办法细则部分.pdf");
            ele.AppendChild(tempEle);
            nIndex++;

            tempEle = pDoc.CreateElement("", "ZBFile", "");
            tempEle.SetAttribute("Xh", nIndex.ToString());
            tempEle.SetAttribute("FileName", "保证金委托书");
            tempEle.SetAttribute("FileLx", "1");
            tempEle.SetAttribute("TenderLx", "7");
            tempEle.SetAttribute("TenderName", "保证金委托书.pdf");
            ele.AppendChild(tempEle);
            nIndex++;

            if (g_nDYType > 0)
            {
                tempEle = pDoc.CreateElement("", "ZBFile", "");
                tempEle.SetAttribute("Xh", nIndex.ToString());
                tempEle.SetAttribute("FileName", "答疑说明文件");
                tempEle.SetAttribute("FileLx", "1");
                tempEle.SetAttribute("TenderLx", "8");
                tempEle.SetAttribute("TenderName", "答疑说明文件.pdf");
                ele.AppendChild(tempEle);
                nIndex++;
            }

            if (g_IsContainsBill)
            {
                tempEle = pDoc.CreateElement("", "ZBFile", "");
                tempEle.SetAttribute("Xh", nIndex.ToString());
                tempEle.SetAttribute("FileName", "商务标文件");
                tempEle.SetAttribute("FileLx", "1");
                tempEle.SetAttribute("TenderLx", "9");
                tempEle.SetAttribute("TenderName", "商务标文件.pdf");
                ele.AppendChild(tempEle);
                nIndex++;  
            }

            return ele;
        }
        #endregion

        public string SetNavNodeSelect(NavBarControl xnb, string strUrl)
        {
            return string.Empty;
        }

        //日期转换成：yyyy - MM - ddTHH:mm:ss格式
        public string FormatTimeString(string strTime)
        {
            // Parses with Convert.ToDateTime, which follows the current culture, and writes a
            // zero-padded 24-hour form, so a time of 9:05 appears as "09:05:00" after the date. A
            // value with no time part gets "00:00:00". An empty or unparseable string throws
            // FormatException, and a null string becomes DateTime.MinValue.
            return Convert.ToDateTime(strTime).ToString("yyyy-MM-ddTHH:mm:ss");
        }
        /*
         * 获取最近打开项目的Json对象
         */
        public string GetZBProjectSummaryJson()
        {
            //获取工作项汇总xml
            string strXmlPath = FileBLL.GetZBProjectSummaryXmlPath();
            // Loads the summary file and turns each ITEM element into a JSON object, returning
            // them as one JSON array string. Load errors are not caught here. With no ITEM
            // children the result is an empty string, not "[]".
            XmlDataDocument XmlDoc = new XmlDataDocument();
            XmlDoc.Load(strXmlPath);
            XmlNode rootXML = XmlDoc.DocumentElement;
            string infoJson = "";
            XmlNodeList items = rootXML.SelectNodes("ITEM");
            if (items != null && items.Count > 0)
            {
                List<string> jsonArr = new List<string>();
                string node;
                foreach (XmlNode item in items)
                {
                    // Example: <ITEM ProjectName="a" LastTime="t"/> serialises to
                    // {"ITEM":{"@ProjectName":"a","@LastTime":"t"}}. Removing the {"ITEM": prefix
                    // and the final brace leaves the inner object. Replacing "@ with " then drops
                    // Json.NET's attribute marker, giving {"ProjectName":"a","LastTime":"t"}.
                    node = JsonConvert.SerializeXmlNode(item);
                    // Serialised nodes of 10 characters or fewer are added to the array unchanged,
                    // without the unwrapping below.
                    if (node.Length > 10)//防止空节点
                    {
                        node = node.Replace("{\"ITEM\":", "");
                        node = node.Substring(0, node.Length - 1);
                        node = node.Replace("\"@", "\"");
                    }
                    jsonArr.Add(node);
                }
                // Entries keep document order, which puts the newest first for entries added with
                // PrependChild.
                infoJson = "[" + string.Join(",", jsonArr.ToArray()) + "]";
            }
            return infoJson;
        }

        //按路径查找项目记录
        private XmlNode FindProjectItem(XmlNode rootXML, string strPath)
        {
            // Returns the first ITEM child whose ProjectPath attribute is exactly equal to strPath
            // (ordinal, case-sensitive). Items without the attribute are skipped, and null means
            // there is no match.
            foreach (XmlNode item in rootXML.SelectNodes("ITEM"))
            {
                XmlAttribute att = item.Attributes["ProjectPath"];
                if (att != null && att.Value == strPath) return item;
            }
            return null;
        }

        //删除项目录
        public bool DeleteZBProjectSummary(string path)
        {
            // Removes one matching ITEM and saves the file. It returns true only after a
            // successful save. No match returns false, and any exception, including a failed load
            // or save, is swallowed and also gives false.
            bool result = false;
            try
            {
                string strXmlPath = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument XmlDoc = new XmlDataDocument();
                XmlDoc.Load(strXmlPath);
                XmlNode rootXML = XmlDoc.DocumentElement;
                XmlNode node = FindProjectItem(rootXML, path);
                if (node == null)
                {
                    // ProjectPath may be stored in either form. AddZBProjectSummary writes it with
                    // every backslash doubled, and UpdateLastProject writes it as given. Trying
                    // the raw path first and then the doubled one finds entries from both writers:
                    // C:\p\a.xml also matches a stored C:\\p\\a.xml.
                    node = FindProjectItem(rootXML, path.Replace("\\", "\\\\"));
                }
                if (node != null)
                {
                    // Only the first match is removed. Another entry for the same path, for
                    // example one stored in the other backslash form, stays in the file.
                    rootXML.RemoveChild(node);
                    XmlDoc.Save(strXmlPath);
                    return true;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        //添加记录
        public bool AddZBProjectSummary(ProjectModel model)
        {
            // Prepends a new ITEM so the newest entry comes first. No lookup is done beforehand,
            // so adding a path that already has an entry leaves two. Any exception, such as a null
            // ProjectPath or an unreadable file, returns false and leaves the file unsaved.
            bool result = false;
            try
            {
                string strXmlPath = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument XmlDoc = new XmlDataDocument();
                XmlDoc.Load(strXmlPath);
                XmlElement node = XmlDoc.CreateElement("ITEM");
                node.SetAttribute("ProjectName", model.ProjectName);
                // Every backslash is doubled before storing: C:\p\a.xml is written as
                // C:\\p\\a.xml. This is why the lookups also try the doubled form.
                node.SetAttribute("ProjectPath", model.ProjectPath.Replace("\\","\\\\"));
                // The same local-time format is used by UpdateZBProjectSummary and
                // UpdateLastProject, so LastTime stays uniform across writers.
                node.SetAttribute("LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));
                XmlDoc.DocumentElement.PrependChild(node);
                XmlDoc.Save(strXmlPath);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        //更新记录
        public bool UpdateZBProjectSummary(ProjectModel model)
        {
            // Refreshes only LastTime on the matching ITEM and saves. The entry keeps its position
            // and its ProjectName. It returns false when no entry matches or on any exception.
            bool result = false;
            try
            {
                string strXmlPath = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument XmlDoc = new XmlDataDocument();
                XmlDoc.Load(strXmlPath);
                XmlNode rootXML = XmlDoc.DocumentElement;
                string strPath = model.ProjectPath;
                XmlNode node = FindProjectItem(rootXML, strPath);
                if (node == null)
                {
                    node = FindProjectItem(rootXML, strPath.Replace("\\", "\\\\"));
                }
                if (node != null)
                {
                    XmlElement item = node as XmlElement;
                    item.SetAttribute("LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));
                    XmlDoc.Save(strXmlPath);
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        //更新最近打开工作指南项目记录
        public void UpdateLastProject(string strPrjPath)
        {
            // Inserts or updates an entry in the recent-projects list. An existing entry gets its
            // ProjectName re-read from the project file through GetXMMC and a new LastTime, in
            // place and without moving it. Otherwise a new ITEM is prepended with the path stored
            // as given, not doubled. All exceptions are swallowed, so the caller gets no sign of
            // failure.
            try
            {
                string strXmlPath = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument XmlDoc = new XmlDataDocument();
                XmlDoc.Load(strXmlPath);
                XmlNode rootXML = XmlDoc.DocumentElement;
                XmlNode node = FindProjectItem(rootXML, strPrjPath);
                if (node == null)
                {
                    node = FindProjectItem(rootXML, strPrjPath.Replace("\\", "\\\\"));
                }
                if (node != null)
                {
                    XmlHelper.SetAttributeInnerTxt(node, "ProjectName", GetXMMC(strPrjPath));
                    XmlHelper.SetAttributeInnerTxt(node, "LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));
                    XmlDoc.Save(strXmlPath);
                }
                else
                {
                    XmlElement elementNew = XmlDoc.CreateElement("ITEM");
                    // GetXMMC returns an empty string when the project file cannot be read, so a
                    // new entry can be saved with an empty ProjectName.
                    elementNew.SetAttribute("ProjectName", GetXMMC(strPrjPath));
                    elementNew.SetAttribute("ProjectPath", strPrjPath);
                    elementNew.SetAttribute("LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));
                    XmlDoc.DocumentElement.PrependChild(elementNew);
                    XmlDoc.Save(strXmlPath);
                }

            }
            catch
            {

            }
        }

        public string GetXMMC(string strPrjPath)
        {
            string strXMMC = string.Empty;
            try
            {
                // Reads the project name from the project file itself. The file is parsed as XML
                // without external resolution, and the value attribute of the item whose field is
                // XMMC under lantenia/displayfield is fetched through XmlHelper. A missing file, a
                // parse error or a missing node all give an empty string.
                XmlDocument tempDoc = new XmlDocument();
                tempDoc.XmlResolver = null;
                tempDoc.Load(strPrjPath);
                //项目名称
                XmlNode xmmcNode = tempDoc.SelectSingleNode("lantenia/displayfield/item[@field='XMMC']");
                if (null != xmmcNode)
                {
                    strXMMC = XmlHelper.GetAttributeInnerTxt(xmmcNode, "value");
                }
            }
            catch (Exception)
            {
 
            }
            return strXMMC;
        }

        #region 初始化一个工作流信息
        public ProjectModel InitProjectModel()
        {
            // Only strGuid, a new GUID string, and CreateTime, local now, are set. The path fields
            // stay unset until UpdateProjectModel is called.
            return new ProjectModel() { strGuid = System.Guid.NewGuid().ToString(), CreateTime = DateTime.Now };
        }

        public void UpdateProjectModel(ProjectModel model, string projectPath)
        {
            // All path fields derive from the one path: C:\p\demo.xml gives ProjectName "demo",
            // ProjectDir "C:\p" and TempDir "C:\p\demoydtbtmp~". For a bare root such as C:\,
            // GetDirectoryName returns null and Path.Combine then throws ArgumentNullException.
            model.ProjectPath = projectPath;
            model.ProjectName = Path.GetFileNameWithoutExtension(projectPath);
            model.ProjectDir = Path.GetDirectoryName(projectPath);
            model.TempDir = Path.Combine(model.ProjectDir, model.ProjectName + "ydtbtmp~");
        }
        #endregion

        #region 与上个项目进行比较
        /// <summary>
        /// Appends two fixed entries to each of the four lists and keeps them parallel, so index i
        /// in ArrName, ArrOldValue, ArrNewValue and ArrPageName describes one item. The lists are
        /// not cleared, so entries already present stay in front of the new ones. The first pair
        /// has equal old and new values; the second differs in one percentage.
        /// </summary>
        public void ComparePreProject(ref ArrayList ArrName,ref ArrayList ArrOldValue, ref ArrayList ArrNewValue,ref ArrayList ArrPageName)
        {
            ArrName.Add("招标内容");
            ArrOldValue.Add("2015—2017年南京市城镇职工和居民大病保险服务");
            ArrNewValue.Add("2015—2017年南京市城镇职工和居民大病保险服务");
            ArrPageName.Add("2.html");

            ArrName.Add("付款条件");
            ArrOldValue.Add("自合同签订之日起，采购人每季度前15个工作日向中标供应商划转大病保险保费总额的25%。每个保险年度结束后，按当年年末实际参保人数清算。");
            ArrNewValue.Add("自合同签订之日起，采购人每季度前15个工作日向中标供应商划转大病保险保费总额的20%。每个保险年度结束后，按当年年末实际参保人数清算。");
            ArrPageName.Add("5.html");
        }
        #endregion

        #region 获取详细评审
        public DataTable GetXXPSDetail(ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            // Refills the shared lookup lists exactly as generateZBXML does, so later lookups on
            // this instance see these values. g_IsContainsBill, g_nDYType and g_IsZHPG are left as
            // they were.
            g_ArrName.Clear();
            g_ArrValue.Clear();
            g_ArrName.AddRange(ArrName);
            g_ArrValue.AddRange(ArrValue);

            DataTable dt = new DataTable();
            // The columns are added without a type, so they hold strings, and the numeric ID
            // assigned later is stored as text.
            dt.Columns.Add("ID");
            dt.Columns.Add("TYPE");
            dt.Columns.Add("PSYS");
            dt.Columns.Add("PSBZ");
            string strPFFSID = string.Empty;
            string strXXPS = string.Empty;
            // Blocks are read in the order 业绩, 财务状况, 信誉, 服务, which differs from the XML, where 服务
            // comes first under TechPS. A method ID other than "2", "3" or "4" adds no rows for
            // that block.
            strPFFSID = GetBiaoShuValue("详细评审业绩评分方法ID");
            strXXPS = GetBiaoShuValue("详细评审业绩评分");
            switch (strPFFSID)
            {
                case "2": //按各评分因素得分相加 
                    GetZJPFMS(ref dt, "业绩评分", strXXPS);
                    break;
                case "3":  //定档打分
                    GetDJPFMS(ref dt, "业绩评分", strXXPS);
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    GetDJZJPFMS(ref dt, "业绩评分", strXXPS);
                    break;
            }

            strPFFSID = GetBiaoShuValue("详细评审财务状况评分方法ID");
            strXXPS = GetBiaoShuValue("详细评审财务状况评分");
            switch (strPFFSID)
            {
                case "2": //按各评分因素得分相加 
                    GetZJPFMS(ref dt, "财务状况评分", strXXPS);
                    break;
                case "3":  //定档打分
                    GetDJPFMS(ref dt, "财务状况评分", strXXPS);
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    GetDJZJPFMS(ref dt, "财务状况评分", strXXPS);
                    break;
            }

            strPFFSID = GetBiaoShuValue("详细评审信誉评分方法ID");
            strXXPS = GetBiaoShuValue("详细评审信誉评分");
            switch (strPFFSID)
            {
                case "2": //按各评分因素得分相加 
                    GetZJPFMS(ref dt, "信誉评分", strXXPS);
                    break;
                case "3":  //定档打分
                    GetDJPFMS(ref dt, "信誉评分", strXXPS);
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    GetDJZJPFMS(ref dt, "信誉评分", strXXPS);
                    break;
            }

            strPFFSID = GetBiaoShuValue("详细评审服务评分方法ID");
            strXXPS = GetBiaoShuValue("详细评审服务评分");
            switch (strPFFSID)
            {
                case "2": //按各评分因素得分相加 
                    GetZJPFMS(ref dt, "服务评分", strXXPS);
                    break;
                case "3":  //定档打分
                    GetDJPFMS(ref dt, "服务评分", strXXPS);
                    break;
                case "4":  //定档打分+按各评分因素得分相加
                    GetDJZJPFMS(ref dt, "服务评分", strXXPS);
                    break;
            }
            // An empty table, with the four columns but no rows, is returned when no block has a
            // usable method ID and JSON.
            return dt;
        }

        /// <summary>
        /// Adds one row per JSON rows entry. ID is dt.Rows.Count + 1 at the time of adding, so
        /// numbering runs across all blocks: if 业绩 added two rows, the first 财务状况 row gets ID 3.
        /// xuhao is not read here, but PingFenYinSu, PingFenBiaoZhun, ZuiGaoFen and ZuiDiFen must
        /// exist or InnerText throws.
        /// </summary>
        private void GetZJPFMS(ref DataTable dt, string strType, string strJson)
        {
            if (string.IsNullOrEmpty(strJson)) return;
            //保存分项内容
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {
                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;
                XmlNode zgf = item.SelectSingleNode("ZuiGaoFen");
                string strZgf = zgf.InnerText;
                XmlNode zdf = item.SelectSingleNode("ZuiDiFen");
                string strZdf = zdf.InnerText;

                // Example: criterion text "X" with ZuiGaoFen 5 becomes "X\n（满分5分）", with the note
                // on its own line.
                strPFBZ = string.Format("{0}\n（满分{1}分）", strPFBZ, strZgf);

                DataRow dr = dt.NewRow();
                dr["ID"] = dt.Rows.Count + 1;
                dr["TYPE"] = strType;
                dr["PSYS"] = strPFYS;
                dr["PSBZ"] = strPFBZ;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Like GetZJPFMS, but the four grade scores are required and appended as a grade note.
        /// YouFen 10, LiangFen 8, ZhongFen 6 and ChaFen 3 turn "X" into
        /// "X\n（等级分：优(~10);良(~8);中(~6);差(~3)）".
        /// </summary>
        private void GetDJPFMS(ref DataTable dt, string strType, string strJson)
        {
            if (string.IsNullOrEmpty(strJson)) return;
            //保存分项内容
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {
                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;
                XmlNode you = item.SelectSingleNode("YouFen");
                string strYou = you.InnerText;
                XmlNode liang = item.SelectSingleNode("LiangFen");
                string strLiang = liang.InnerText;
                XmlNode zhong = item.SelectSingleNode("ZhongFen");
                string strZhong = zhong.InnerText;
                XmlNode cha = item.SelectSingleNode("ChaFen");
                string strCha = cha.InnerText;

                string strDJ = string.Format("优(~{0});良(~{1});中(~{2});差(~{3})", strYou, strLiang, strZhong, strCha);
                strPFBZ = string.Format("{0}\n（等级分：{1}）", strPFBZ, strDJ);

                DataRow dr = dt.NewRow();
                dr["ID"] = dt.Rows.Count + 1;
                dr["TYPE"] = strType;
                dr["PSYS"] = strPFYS;
                dr["PSBZ"] = strPFBZ;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Like GetDJPFMS, but with min/max pairs. Bounds 8/10, 6/8, 4/6 and 0/4 turn "X" into
        /// "X\n（等级区间分：优(8~10);良(6~8);中(4~6);差(0~4)）". All eight bound fields must be present or
        /// InnerText throws.
        /// </summary>
        private void GetDJZJPFMS(ref DataTable dt, string strType, string strJson)
        {
            if (string.IsNullOrEmpty(strJson)) return;
            //保存分项内容
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList tempEs = root.SelectNodes("rows");
            foreach (XmlNode item in tempEs)
            {
                XmlNode pfys = item.SelectSingleNode("PingFenYinSu");
                string strPFYS = pfys.InnerText;
                XmlNode pfbz = item.SelectSingleNode("PingFenBiaoZhun");
                string strPFBZ = pfbz.InnerText;

                XmlNode you_min = item.SelectSingleNode("YouMinFen");
                string stryou_min = you_min.InnerText;
                XmlNode you_max = item.SelectSingleNode("YouMaxFen");
                string stryou_max = you_max.InnerText;
                XmlNode liang_min = item.SelectSingleNode("LiangMinFen");
                string strliang_min = liang_min.InnerText;
                XmlNode liang_max = item.SelectSingleNode("LiangMaxFen");
                string strliang_max = liang_max.InnerText;
                XmlNode zhong_min = item.SelectSingleNode("ZhongMinFen");
                string strzhong_min = zhong_min.InnerText;
                XmlNode zhong_max = item.SelectSingleNode("ZhongMaxFen");
                string strzhong_max = zhong_max.InnerText;
                XmlNode cha_min = item.SelectSingleNode("ChaMinFen");
                string strcha_min = cha_min.InnerText;
                XmlNode cha_max = item.SelectSingleNode("ChaMaxFen");
                string strcha_max = cha_max.InnerText;


                string strDJ = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7})",
                                                                                             stryou_min
                                                                                            , stryou_max
                                                                                            , strliang_min
                                                                                            , strliang_max
                                                                                            , strzhong_min
                                                                                            , strzhong_max
                                                                                            , strcha_min
                                                                                            , strcha_max);
                strPFBZ = string.Format("{0}\n（等级区间分：{1}）", strPFBZ, strDJ);

                DataRow dr = dt.NewRow();
                dr["ID"] = dt.Rows.Count + 1;
                dr["TYPE"] = strType;
                dr["PSYS"] = strPFYS;
                dr["PSBZ"] = strPFBZ;
                dt.Rows.Add(dr);
            }
        }
        #endregion
    }
}
