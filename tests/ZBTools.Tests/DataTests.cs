/*
 * Tests ZBFrm's project data from end to end. This covers a new or filled project from TestUtil,
 * its displayfield values split into parallel name and value lists, PBZB.xml checked against the
 * shipped XSD, page validation, and the envelopes filled by SetZbValue. ZBFrm's members are
 * reached through TestUtil's Call, Get and Set, which take member names as strings, so renaming
 * one in ZBFrm breaks these tests at run time, not at compile time. Each test closes or hides its
 * form at the end.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using HtmlEngine;
using Xunit;

namespace ZBTools.Tests
{
    public class DataTests
    {
        /// <summary>
        /// This folder holds the shipped html pages and the XSD, and each tab item's url attribute
        /// is resolved against it.
        /// </summary>
        private static string PageDir
        {
            get { return Path.Combine(TestUtil.AppDir, "wwwroot", "zfcg", "zb"); }
        }

        /// <summary>
        /// Serialises the displayfield through SerialValueFromXml, then lets SplitSerialValue fill
        /// two ArrayLists. Index 0 holds the names and index 1 the values, and the same index pairs
        /// a name with its value.
        /// </summary>
        private static ArrayList[] Values(ZBFrm frm)
        {
            ArrayList names = new ArrayList(), values = new ArrayList();
            TestUtil.Call(frm, "SplitSerialValue", TestUtil.Call(frm, "SerialValueFromXml"), names, values);
            return new ArrayList[] { names, values };
        }

        private static string PrjDir(ZBFrm frm)
        {
            return (string)TestUtil.Call(frm, "GetProjectDir");
        }

        // A new project holds every display field of every shipped page (and 项目名称 as XMMC);
        // its PDF page lists the files before it is saved.
        [Fact]
        public void NewProjectHoldsEveryDisplayField()
        {
            ZBFrm frm = TestUtil.NewFrm();
            // The click handler is called directly, so it gets null for both sender and event
            // args.
            TestUtil.Call(frm, "bNew_ItemClick", null, null);
            XmlDocument prj = TestUtil.Get<XmlDocument>(frm, "g_xmlPrj");
            ArrayList names = Values(frm)[0];
            int nPageFields = 0;
            // Only tab items that carry a url attribute name a page to scan.
            foreach (XmlNode tab in prj.SelectNodes("lantenia/tab/item[@url]"))
            {
                foreach (string strName in HtmlErrorCheck.GetHtmlDisplayName(PageDir + "\\" + tab.Attributes["url"].Value))
                {
                    Assert.Contains(strName, names.Cast<string>());
                    nPageFields++;
                }
            }
            // nPageFields counts names page by page, so this equality holds only if the serialised
            // list has exactly as many entries as all the pages show together.
            Assert.Equal(names.Count, nPageFields);
            Assert.NotNull(prj.SelectSingleNode("lantenia/displayfield/item[@field='XMMC' and @displayname='项目名称']"));
            Assert.NotEmpty(prj.DocumentElement.GetAttribute("guid"));
            Assert.StartsWith("新建招标项目", frm.Text);
            TestUtil.CallPastReload(frm, "OnInitPdfPage");
            TestUtil.Close(frm);
        }

        // Page values go into displayfield and come back out unchanged.
        [Fact]
        public void PageValuesRoundTrip()
        {
            ZBFrm frm = TestUtil.NewFilledProject();
            ArrayList[] nv = Values(frm);
            foreach (string s in TestUtil.Filled)
            {
                // Each Filled entry is split at its first '=', so "a=b=c" gives the name "a" and
                // the value "b=c". A name missing from the list gives an index of -1, and reading
                // nv[1][-1] then throws, which fails the test.
                int i = nv[0].IndexOf(s.Substring(0, s.IndexOf('=')));
                Assert.Equal(s.Substring(s.IndexOf('=') + 1), nv[1][i]);
            }
            TestUtil.Close(frm);
        }

        // The filled project's PBZB.xml passes the shipped XSD; without 项目名称 it fails and
        // OnGenPBZB reports the error count. A bill read by an earlier run is not carried into the
        // next, and a service scoring method with no rows adds no detail rows.
        [Fact]
        public void TenderXmlPassesTheXsdUnlessARequiredValueIsMissing()
        {
            ZBFrm frm = TestUtil.NewFilledProject();
            ZBTools.BLL.XSDValidate xsd = new ZBTools.BLL.XSDValidate();
            xsd.xsdURL = Path.Combine(PageDir, "南京政府购买服务招标文件.xsd");
            xsd.xmlURL = Path.Combine(PrjDir(frm), "zip", "PBZB.xml");
            // The loop generates PBZB.xml twice, first with a project name and then with an empty
            // one. Only the empty pass should raise a dialog, so it expects one answered dialog
            // (Count 1) and at least one XSD error.
            foreach (string strName in new string[] { "城西街道物业服务", "" })
            {
                TestUtil.Call(frm, "SetXmlDisplay", "项目名称", strName);
                using (Answerer ans = TestUtil.Answer(DialogResult.OK))
                {
                    TestUtil.Call(frm, "OnGenPBZB");
                    TestUtil.Call(frm, "GenZBBody");
                    Assert.Equal(strName == "" ? 1 : 0, ans.Count);
                }
                // The XSD check reads the PBZB.xml that OnGenPBZB just wrote, so it always sees
                // the current pass.
                Assert.Equal(strName == "", xsd.ECSValueValidation().Count > 0);
            }
            // The bill file sits in its own directory from NewDir. The first OnGenPBZB reads it,
            // and the second runs with an empty bill path.
            string strBill = Path.Combine(TestUtil.NewDir(), "zb.enzf");
            File.WriteAllText(strBill, "<JingJiBiao Name='报价清单' />");
            TestUtil.Call(frm, "SetXmlDisplay", "详细评审服务评分", "");
            using (TestUtil.Answer(DialogResult.OK))
            {
                TestUtil.Set(frm, "g_strBillPath", strBill);
                TestUtil.Call(frm, "OnGenPBZB");
                TestUtil.Set(frm, "g_strBillPath", "");
                TestUtil.Call(frm, "OnGenPBZB");
            }
            // PBZB.xml is loaded only after both runs, so these assertions see what the run
            // without a bill wrote.
            XmlDocument pbzb = new XmlDocument();
            pbzb.Load(xsd.xmlURL);
            Assert.Equal("NJZHPG", pbzb.SelectSingleNode("//PBBFSet/@PBBFCode").Value);
            Assert.Null(pbzb.SelectSingleNode("//ZBFile[@FileName='商务标文件']"));
            Assert.Single(pbzb.SelectNodes("//TechCS").Cast<XmlNode>());
            TestUtil.Close(frm);
        }

        // A filled project has no page with errors, and the skipvalidate rule (no
        // site visit) drops 考察时间/考察地点 until a site visit is chosen.
        [Fact]
        public void ErrorCheckFindsEmptyRequiredFieldsAndHonoursSkipValidate()
        {
            ZBFrm frm = TestUtil.NewFilledProject();
            ArrayList arrName = new ArrayList(), arrUrl = new ArrayList(), arrError = new ArrayList();
            // The lists are passed by ref and reused by the second call below. After this call
            // arrUrl must be empty.
            frm.ValidateAllPage(ref arrName, ref arrUrl, ref arrError);
            Assert.Empty(arrUrl);
            // Setting 集中考察现场 to "1" chooses the site visit, so 3.html's two site-visit fields
            // become required while they are empty. That gives one page with the error count "2".
            TestUtil.Call(frm, "SetXmlDisplay", "集中考察现场", "1");
            frm.ValidateAllPage(ref arrName, ref arrUrl, ref arrError);
            Assert.Equal(new ArrayList { "3.html" }, arrUrl);
            Assert.Equal(new ArrayList { "2" }, arrError);
            TestUtil.Close(frm);
        }

        // SetZbValue fills both envelopes: display values (nodes and displayname_X
        // attributes), Xh numbering, the body zip and its signature. The key number
        // (GetTypeFromProgID) and the machine key (WMI) can't be read under Mono: left out.
        [Fact]
        public void SetZbValueFillsTheEnvelopes()
        {
            ZBFrm frm = TestUtil.NewFilledProject();
            TestUtil.Call(frm, "SetXmlDisplay", "答疑补充说明", "补充说明一");
            TestUtil.Call(frm, "GenZBBody");
            string strZip = Path.Combine(PrjDir(frm), "body.zip");
            // SetZbValue's zipzb must equal the bytes of this zip, so zipping the same folder must
            // give identical bytes every time.
            ZBTools.BLL.CommonBLL.zipDir(Path.Combine(PrjDir(frm), "zip"), strZip);
            foreach (string strXf in new string[] { "xf_zb_zbfile.xml", "xf_zb_dyfile.xml" })
            {
                XmlDocument dom = new XmlDocument();
                dom.Load(Path.Combine(TestUtil.AppDir, "xf", strXf));
                foreach (XmlNode nd in dom.SelectNodes("//*[@action='usbcertsn' or @action='machinekey']")) nd.ParentNode.RemoveChild(nd);
                ArrayList[] nv = Values(frm);
                // The second child node of the document is passed as the envelope root.
                TestUtil.Call(frm, "SetZbValue", dom.ChildNodes[1], nv[0], nv[1], 1);

                XmlElement root = dom.DocumentElement;
                Assert.Equal("城西街道物业服务", root.GetAttribute("XiangMuMC"));
                Assert.Equal("城西街道物业服务", root.SelectSingleNode("BaseInfo/XiangMuMC").InnerText);
                Assert.Equal("李四", ((XmlElement)root.SelectSingleNode("BaseInfo/CaiGouRen")).GetAttribute("LianXiRen"));
                Assert.Equal(new[] { "1", "2", "3", "4" }, root.SelectNodes("KeyDates/Item/@Xh").Cast<XmlNode>().Select(a => a.Value));
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, root.SelectNodes("ZBInfo/ZBInfoMx/@Xh").Cast<XmlNode>().Select(a => a.Value));
                Assert.Equal("2025-04-22 09:30", root.SelectSingleNode("KeyDates/Item[@Xh='1']").InnerText);
                Assert.Equal("物业服务", root.SelectSingleNode("ZBInfo/ZBInfoMx[@Xh='1']/@MarkValue").Value);
                // zipzb holds the body zip as Base64, and decoding it must give back exactly the
                // bytes of body.zip.
                Assert.Equal(File.ReadAllBytes(strZip), Convert.FromBase64String(root.SelectSingleNode("zipzb").InnerText));
                // The expected signature is made again from the same file, so this holds only if
                // SignFile gives the same text for the same input.
                Assert.Equal(new DIGITALSIGNLib.signClass().SignFile(strZip, 0), root.SelectSingleNode("zipds").InnerText);
                Assert.NotEmpty(root.SelectSingleNode("Cert/UnitName").InnerText);
                // After filling, no action, displayname or displayname_ attribute may remain
                // anywhere in the envelope.
                Assert.Empty(dom.SelectNodes("//@action | //@displayname | //@*[starts-with(., 'displayname_')]").Cast<XmlNode>());
                // Only an envelope template that has a DaYiSM node is checked for the
                // supplementary note.
                if (null != root.SelectSingleNode("BaseInfo/DaYiSM")) Assert.Equal("补充说明一", root.SelectSingleNode("BaseInfo/DaYiSM").InnerText);
            }
            TestUtil.Close(frm);
        }

        // Without DWG2PDF.exe the message is shown.
        [Fact]
        public void MissingDwg2PdfGivesTheMessage()
        {
            ZBFrm frm = TestUtil.NewFrm();
            // This is a precondition: with DWG2PDF.exe present the click would not give the
            // message being tested.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "DWG2PDF.exe")));
            using (Answerer ans = TestUtil.Answer(DialogResult.OK))
            {
                TestUtil.Call(frm, "btnDWG2PDF_ItemClick", null, null);
                Assert.Equal(1, ans.Count);
                Assert.Equal("工具未加载", ans.LastText);
            }
            frm.Hide();
        }
    }
}
