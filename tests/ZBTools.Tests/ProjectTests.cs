/*
 * Drives the project lifecycle of ZBFrm through its private handlers, called by reflection.
 * Opening a .yzf project unpacks its embedded files into a working folder, saving packs them back
 * and records the project in the shared summary list, closing removes the folder, and a
 * clarification round keeps a snapshot to compare against. Other tests round-trip a tender file
 * through the envelope writer and the TBBLL reader, build the commercial PDF, and fetch the update
 * list through a local proxy. Each project starts as a copy of the shipped zfcg_zb.xml template,
 * and tests that write to the summary list delete their entry at the end.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text.pdf;
using Xunit;
using ZBTools.BLL;

namespace ZBTools.Tests
{
    public class ProjectTests
    {
        // A project p.yzf made from the shipped template, named strName.
        static string NewPrj(string strDir, string strName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(TestUtil.AppDir, "zfcg_zb.xml"));
            doc.SelectSingleNode("lantenia/displayfield/item[@field='XMMC']").Attributes["value"].Value = strName;
            string strPrj = Path.Combine(strDir, "p.yzf");
            doc.Save(strPrj);
            return strPrj;
        }

        /// <summary>
        /// Creates a form through TestUtil.NewFrm and opens the project with the private
        /// OnOpenProject. The caller owns the returned form and must dispose it.
        /// </summary>
        static ZBFrm Open(string strPrj)
        {
            ZBFrm frm = TestUtil.NewFrm();
            TestUtil.Call(frm, "OnOpenProject", strPrj);
            return frm;
        }

        // Opening a project unpacks its packed files into <name>ydtmp~ and keeps its values.
        [Fact]
        public void OpenUnpacksFilesIntoWorkingFolder()
        {
            string strDir = TestUtil.NewDir();
            string strPrj = NewPrj(strDir, "保洁服务");
            XmlDocument doc = new XmlDocument();
            doc.Load(strPrj);
            // A file element holding one item is appended by hand. Its name is the path relative
            // to the working folder, lastwriteutc is a timestamp, and its text is the Base64
            // content.
            XmlElement item = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("file")).AppendChild(doc.CreateElement("item"));
            item.SetAttribute("name", "zip\\a.pdf");
            item.SetAttribute("lastwriteutc", "2020-01-02 03:04:05");
            // The content is the Base64 of the UTF-8 bytes, so the unpacked file must read back as
            // the same text.
            item.InnerText = Convert.ToBase64String(Encoding.UTF8.GetBytes("%PDF-a"));
            doc.Save(strPrj);
            using (ZBFrm frm = Open(strPrj))
            {
                // The backslash in the item name becomes a subfolder, so zip\a.pdf lands at
                // pydtmp~/zip/a.pdf.
                Assert.Equal("%PDF-a", File.ReadAllText(Path.Combine(strDir, "pydtmp~", "zip", "a.pdf")));
                Assert.Equal("保洁服务", TestUtil.Get<XmlDocument>(frm, "g_xmlPrj").SelectSingleNode("lantenia/displayfield/item[@field='XMMC']/@value").Value);
                Assert.Contains(strPrj, frm.Text);
                TestUtil.Set(frm, "g_bProject", false);
            }
        }

        // Saving packs the working files (Base64, size, md5) and lists the project by name;
        // a file whose name ends with a packed one's (zip\ab.pdf, b.pdf) is packed as itself.
        [Fact]
        public void SavePacksFilesAndListsProject()
        {
            string strDir = TestUtil.NewDir();
            string strPrj = NewPrj(strDir, "绿化养护");
            string strFile = Path.Combine(strDir, "pydtmp~", "zip", "b.pdf");
            using (ZBFrm frm = Open(strPrj))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(strFile));
                File.WriteAllText(strFile, "bill");
                // A second b.pdf sits at the working-folder root, and the zip one's name ends with
                // its name. The save must still keep them as separate items.
                File.WriteAllText(Path.Combine(strDir, "pydtmp~", "b.pdf"), "root");
                TestUtil.Call(frm, "bSave_ItemClick", null, null);
                // ab.pdf is added after the first save and also ends with b.pdf. The second save
                // must add it as its own item instead of matching it to zip\b.pdf.
                File.WriteAllText(Path.Combine(strDir, "pydtmp~", "zip", "ab.pdf"), "more");
                TestUtil.Call(frm, "bSave_ItemClick", null, null);
                TestUtil.Set(frm, "g_bProject", false);
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(strPrj);
            // contains(@name,'b.pdf') matches all three items. SelectSingleNode takes the first in
            // document order, and the assertions expect that one to be zip\b.pdf.
            XmlNode item = doc.SelectSingleNode("lantenia/file/item[contains(@name,'b.pdf')]");
            Assert.Equal("bill", Encoding.UTF8.GetString(Convert.FromBase64String(item.InnerText)));
            // size is the byte length: "bill" is 4 bytes in UTF-8.
            Assert.Equal("4", item.Attributes["size"].Value);
            // md5 must equal FileChecksum.CalculateMD5 of the same file on disk.
            Assert.Equal(EncodeDecode.FileChecksum.CalculateMD5(strFile), item.Attributes["md5"].Value);
            // These are exact-name lookups: the root file is stored as b.pdf, and the later one is
            // stored under zip with the platform's separator.
            foreach (string[] nv in new[] { new[] { "b.pdf", "root" }, new[] { "zip" + Path.DirectorySeparatorChar + "ab.pdf", "more" } })
                Assert.Equal(nv[1], Encoding.UTF8.GetString(Convert.FromBase64String(doc.SelectSingleNode("lantenia/file/item[@name='" + nv[0] + "']").InnerText)));
            // The shared summary list in the app folder maps the project path to the name that
            // NewPrj set through XMMC.
            doc.Load(Path.Combine(TestUtil.AppDir, "zfcg_zb_ProjectSummary.xml"));
            Assert.Equal("绿化养护", doc.DocumentElement.SelectSingleNode("ITEM[@ProjectPath='" + strPrj + "']/@ProjectName").Value);
            // The entry is removed so the shared list does not keep test projects.
            new ZBBLL().DeleteZBProjectSummary(strPrj);
        }

        // Closing (not saving) removes the working folder.
        [Fact]
        public void CloseRemovesWorkingFolder()
        {
            string strDir = TestUtil.NewDir();
            using (ZBFrm frm = Open(NewPrj(strDir, "x")))
            using (Answerer ans = TestUtil.Answer(DialogResult.No))
            {
                Assert.True(Directory.Exists(Path.Combine(strDir, "pydtmp~")));
                // The close prompt is answered No, so the project closes without saving.
                TestUtil.Call(frm, "bClosePrj_ItemClick", null, null);
                // The answerer's count must be 1 after closing.
                Assert.Equal(1, ans.Count);
                Assert.False(Directory.Exists(Path.Combine(strDir, "pydtmp~")));
            }
        }

        // A clarification round opened from a saved project adds a history snapshot, raises
        // the version, shows the clarification page, survives save and reopen, and a changed field
        // is reported against the snapshot.
        [Fact]
        public void ClarificationSnapshotRaisesVersionAndReportsChanges()
        {
            string strPrj = NewPrj(TestUtil.NewDir(), "旧名称");
            using (ZBFrm frm = TestUtil.NewFrm())
            using (TestUtil.Answer(DialogResult.No))
            {
                // openDlg's FileName is preset before bNewDY runs, and the test expects the round
                // to start from strPrj.
                TestUtil.Get<OpenFileDialog>(frm, "openDlg").FileName = strPrj;
                TestUtil.Call(frm, "bNewDY_ItemClick", null, null);
                // The title shows the round number in brackets, here 1.
                Assert.Contains("答疑 [1]", frm.Text);
                Assert.Contains(TestUtil.Get<DevExpress.XtraNavBar.NavBarGroup>(frm, "navBarGroup_More").ItemLinks, l => l.Caption == "答疑补充说明");
                TestUtil.Call(frm, "bSave_ItemClick", null, null);
                // The project is reopened after saving, and g_nCurrentVersion of 1 shows the
                // raised version was written to the file.
                TestUtil.Call(frm, "OnOpenProject", strPrj);
                Assert.Equal(1, TestUtil.Get<int>(frm, "g_nCurrentVersion"));
                // SetXmlDisplay changes the value behind the display name 项目名称, which NewPrj set
                // through XMMC to 旧名称.
                TestUtil.Call(frm, "SetXmlDisplay", "项目名称", "新名称");
                ArrayList arrName = new ArrayList(), arrOld = new ArrayList(), arrNew = new ArrayList();
                // ComparePreProject fills parallel lists: the changed display name, its snapshot
                // value and its current value. The fourth list is passed but not checked.
                TestUtil.Call(frm, "ComparePreProject", arrName, arrOld, arrNew, new ArrayList());
                Assert.Equal(new object[] { "项目名称" }, arrName.ToArray());
                Assert.Equal(new object[] { "旧名称" }, arrOld.ToArray());
                Assert.Equal(new object[] { "新名称" }, arrNew.ToArray());
                TestUtil.Set(frm, "g_bProject", false);
            }
            // The save put the project in the shared summary list, so its entry is removed here.
            new ZBBLL().DeleteZBProjectSummary(strPrj);
        }

        // A tender file (envelope filled by SetZbValue, body zip by zipDir) is read back;
        // a file that is not one gives false.
        [Fact]
        public void TenderFileIsReadBack()
        {
            string strDir = TestUtil.NewDir();
            string strPrj = NewPrj(strDir, "p");
            // The zip folder holds the tender body: PBZB.xml, which describes the project and its
            // files, and the PDF it names.
            string strZip = Path.Combine(strDir, "pydtmp~", "zip");
            Directory.CreateDirectory(strZip);
            // TenderName is the PDF's file name in the same folder, and FileName is the title that
            // loadZBFile returns later.
            File.WriteAllText(Path.Combine(strZip, "PBZB.xml"), "<XiangMuInfo XiangMuMC='垃圾清运'><BiaoShu><ZBInfo><ZBInfoMx BookMarkName='招标内容' MarkValue='清运' /></ZBInfo>"
                + "<ZBFileTender><ZBFile FileName='招标文件文字部分' TenderLx='1' TenderName='招标文件文字部分.pdf' /></ZBFileTender></BiaoShu></XiangMuInfo>");
            TestUtil.WritePdf(Path.Combine(strZip, "招标文件文字部分.pdf"));
            // zipDir packs the zip folder into body.zip in the working folder.
            CommonBLL.zipDir(strZip, Path.Combine(strDir, "pydtmp~", "body.zip"));
            XmlDocument env = new XmlDocument();
            // The envelope has one field, XiangMuMC, marked with the display name 项目名称, plus a
            // zipzb element. SetZbValue fills them from the parallel name and value lists.
            env.LoadXml("<?xml version='1.0' encoding='utf-8'?><ZBFile><XiangMuMC displayname='项目名称' /><zipzb action='zipzb' /></ZBFile>");
            using (ZBFrm frm = new ZBFrm())
            {
                // SetZbValue gets the project path from g_strPrjPath. No project is opened on this
                // form.
                TestUtil.Set(frm, "g_strPrjPath", strPrj);
                // ChildNodes[1] is the ZBFile root, because ChildNodes[0] is the XML declaration.
                TestUtil.Call(frm, "SetZbValue", env.ChildNodes[1], new ArrayList { "项目名称" }, new ArrayList { "垃圾清运" }, 1);
            }
            // The envelope is saved as a.nzfz only after the form that filled it has been
            // disposed.
            env.Save(Path.Combine(strDir, "a.nzfz"));

            using (ZBFrm frm = TestUtil.NewFrm())
            using (TestUtil.Answer(DialogResult.OK))
            {
                TestUtil.Get<OpenFileDialog>(frm, "openDlg").FileName = Path.Combine(strDir, "a.nzfz");
                TestUtil.Call(frm, "btnViewNZFZ_ItemClick", null, null);
                // btnViewNZFZ opens a FrmZBDetail, which is taken as the last entry in
                // Application.OpenForms.
                FrmZBDetail detail = (FrmZBDetail)Application.OpenForms[Application.OpenForms.Count - 1];
                // The text of the detail form's PDF control must contain the tender PDF's name.
                Assert.Contains("招标文件文字部分.pdf", TestUtil.Get<Control>(detail, "axPDF").Text);
                detail.Close();
                TestUtil.Close(frm);
            }

            // The read-back goes into a tmpZBFile folder beside the project.
            string strTmp = strDir + "\\tmpZBFile";
            ArrayList arlTitle = new ArrayList(), arlUrl = new ArrayList();
            TBBLL tb = new TBBLL();
            // loadZBFile fills parallel lists of titles and extracted file paths, and returns true
            // for a real envelope.
            Assert.True(tb.loadZBFile(strTmp, Path.Combine(strDir, "a.nzfz"), ref arlTitle, ref arlUrl));
            Assert.Equal("招标文件文字部分", arlTitle[0]);
            // The extracted PDF must be byte-for-byte the one that was packed.
            Assert.Equal(File.ReadAllBytes(Path.Combine(strZip, "招标文件文字部分.pdf")), File.ReadAllBytes((string)arlUrl[0]));
            // GetZBBaseInfoJson reads the ZBFile folder under strTmp. Its JSON must carry the
            // project attribute and the ZBInfoMx value keyed by its BookMarkName.
            string strJson = tb.GetZBBaseInfoJson(strTmp + "\\ZBFile");
            Assert.Contains("\"XiangMuMC\":\"垃圾清运\"", strJson);
            Assert.Contains("\"招标内容\":\"清运\"", strJson);
            // A project file is not a tender envelope, so loadZBFile returns false for it.
            Assert.False(tb.loadZBFile(strTmp, strPrj, ref arlTitle, ref arlUrl));
        }

        // Deleting a recent-project entry removes it from the list.
        [Fact]
        public void DeleteRemovesRecentEntry()
        {
            string strPrj = NewPrj(TestUtil.NewDir(), "删除测试");
            ZBBLL bll = new ZBBLL();
            // UpdateLastProject adds the path to the summary list, and the JSON is then checked as
            // plain text.
            bll.UpdateLastProject(strPrj);
            Assert.Contains(strPrj, bll.GetZBProjectSummaryJson());
            Assert.True(bll.DeleteZBProjectSummary(strPrj));
            Assert.DoesNotContain(strPrj, bll.GetZBProjectSummaryJson());
        }

        // The commercial PDF is the cover, the bill table and the description pages.
        [Fact]
        public void BillPdfJoinsCoverBillAndDescription()
        {
            string strDir = TestUtil.NewDir();
            string strQd = Path.Combine(strDir, "pydtmp~", "qd");
            using (ZBFrm frm = Open(NewPrj(strDir, "p")))
            {
                Directory.CreateDirectory(strQd);
                // A blank 300 by 400 bitmap is saved as the cover JPEG.
                using (Bitmap bmp = new Bitmap(300, 400))
                    bmp.Save(Path.Combine(strQd, "cover.jpg"), ImageFormat.Jpeg);
                // Jpg2PDF turns the same image into a one-page description PDF.
                PDFHelper.Jpg2PDF(Path.Combine(strQd, "cover.jpg"), Path.Combine(strQd, "totaldescription.pdf"));
                // zb.enzf is the bill: one item at 12 times 100, giving the total of 1200.
                File.WriteAllText(Path.Combine(strQd, "zb.enzf"), "<JingJiBiao Name='报价清单' Total='1200'><Item Xh='1' Name='保洁' Unit='月' Amount='12' Price='100' Total='1200' /></JingJiBiao>");
                // OnMakeQdPDF is given the output path relative to the working folder, so the file
                // appears under pydtmp~/zip.
                TestUtil.CallPastReload(frm, "OnMakeQdPDF", "zip\\商务标文件.pdf");
                // Three pages means the one-item bill table fits on a single page between the
                // one-page cover and the one-page description.
                Assert.Equal(3, new PdfReader(Path.Combine(strDir, "pydtmp~", "zip", "商务标文件.pdf")).NumberOfPages);
                TestUtil.Close(frm);
            }
        }

        // The update list is fetched over https through the system proxy (a one-shot proxy
        // on the loopback that answers the tunnel with its own certificate) and the newer tool's
        // address comes back.
        [Fact]
        public void UpdateUrlComesFromTheList()
        {
            string strDir = TestUtil.NewDir();
            // openssl, which must be on the PATH, makes a self-signed certificate and key for the
            // update host, then exports them together as c.pfx with the password x.
            foreach (string strArgs in new string[] { "req -x509 -newkey rsa:2048 -nodes -keyout k.pem -out c.pem -days 2 -subj /CN=updates.example",
                "pkcs12 -export -out c.pfx -inkey k.pem -in c.pem -passout pass:x -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1" })
            {
                using (Process p = Process.Start(new ProcessStartInfo("openssl", strArgs) { WorkingDirectory = strDir, UseShellExecute = false, RedirectStandardError = true }))
                    p.WaitForExit();
            }
            X509Certificate2 cert = new X509Certificate2(Path.Combine(strDir, "c.pfx"), "x");
            // Port 0 lets the system pick a free port. The port is read back from LocalEndpoint to
            // build the proxy address.
            TcpListener srv = new TcpListener(IPAddress.Loopback, 0);
            srv.Start();
            string strAsked = null, strGet = null;
            // The proxy serves one connection on a pool thread. It records the request line sent
            // to it and the request line sent inside the tunnel, for the assertions.
            ThreadPool.QueueUserWorkItem(o =>
            {
                using (TcpClient client = srv.AcceptTcpClient())
                {
                    NetworkStream ns = client.GetStream();
                    StreamReader reader = new StreamReader(ns);
                    strAsked = reader.ReadLine();
                    // This skips the remaining header lines up to the blank line that ends the
                    // request headers.
                    while (reader.ReadLine().Length > 0) { }
                    // Only a CONNECT tunnel is served. Any other request ends the connection, and
                    // strGet stays null.
                    if (!strAsked.StartsWith("CONNECT ")) return;
                    byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    ns.Write(ok, 0, ok.Length);
                    // After the 200 reply, TLS starts on the same stream. The proxy acts as the
                    // server with the generated certificate, TLS 1.2 and no client certificate.
                    using (SslStream ssl = new SslStream(ns))
                    {
                        ssl.AuthenticateAsServer(cert, false, SslProtocols.Tls12, false);
                        reader = new StreamReader(ssl);
                        strGet = reader.ReadLine();
                        while (reader.ReadLine().Length > 0) { }
                        byte[] b = Encoding.UTF8.GetBytes("<UpdateList><Item type='zb' Ver='2.1.0' Url='http://updates.example/zb-2.1.exe' /></UpdateList>");
                        // An HTTP/1.0 reply with Content-Length and Connection: close lets the
                        // client read the body to its end and then drop the connection.
                        byte[] h = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n");
                        ssl.Write(h, 0, h.Length);
                        ssl.Write(b, 0, b.Length);
                    }
                }
            });
            // The client accepts a certificate only when its hash equals the generated one. This
            // callback and the default proxy apply to the whole process, so both are restored in
            // finally.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c.GetCertHashString() == cert.GetCertHashString();
            IWebProxy old = WebRequest.DefaultWebProxy;
            // Every WebRequest that uses the default proxy is now routed through the loopback
            // listener.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)srv.LocalEndpoint).Port);
            try
            {
                using (TestUtil.Answer(DialogResult.OK))
                {
                    Directory.CreateDirectory(Path.Combine(TestUtil.AppDir, "wwwrootx"));
                    Assert.Equal("http://updates.example/zb-2.1.exe", VersionCompare.GetUpdateUrl("2.0.5.1", "zb"));
                    // The client first asks the proxy for a tunnel to port 443, then requests the
                    // update list path inside it.
                    Assert.StartsWith("CONNECT updates.example:443 ", strAsked);
                    Assert.StartsWith("GET /tools/zt/updatelist.xml ", strGet);
                }
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
                WebRequest.DefaultWebProxy = old;
                srv.Stop();
            }
        }
    }
}
