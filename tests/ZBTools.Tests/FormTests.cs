/*
 * Tests ZBFrm's PDF signing and error-check forms by driving their modal dialogs. A Windows Forms
 * timer polls the open forms for a visible FrmSign, runs the test's action on it and closes it, so
 * that the blocking call in the test can return. The signed PDF is then read back with iTextSharp.
 * The error-check form is compared row by row with ValidateAllPage's own output, and it is shown,
 * hidden and shown again as one instance.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text.pdf;
using Xunit;

namespace ZBTools.Tests
{
    public class FormTests
    {
        private const string BzjPdf = "保证金委托书.pdf";

        // Signing stamps the key's seal into the PDF and records it in the pack list;
        // viewing opens the same file without the sign button.
        [Fact]
        public void SignPdfStampsOneSealAndViewOpensReadOnly()
        {
            using (ZBFrm frm = OpenProject())
            {
                // The file name is mapped to its place in the project, and a PDF is written there
                // so that OnSignPDF has a file to sign.
                string strPdf = (string)TestUtil.Call(frm, "GetPdfSavePath", BzjPdf);
                TestUtil.WritePdf(strPdf);

                string strShown = null;
                // The driver must start before the modal call, because the dialog blocks that call
                // and the timer's ticks run in the dialog's message loop.
                using (DialogDriver drv = new DialogDriver(dlg =>
                {
                    strShown = TestUtil.Get<Control>(dlg, "axPDF").Text;
                    TestUtil.Get<Button>(dlg, "btnSign").PerformClick();
                }))
                {
                    TestUtil.CallPastReload(frm, "OnSignPDF", BzjPdf);
                    // Checking after the call fails the test if no FrmSign appeared, and rethrows
                    // whatever the action threw.
                    drv.Check();
                }
                Assert.Contains(BzjPdf, strShown);
                FrmSign sign = new FrmSign();
                sign.SetPdf(strPdf);
                Assert.Equal(1, sign.GetSignCount());
                PdfReader reader = new PdfReader(File.ReadAllBytes(strPdf));
                // The seal is looked for as the first annotation on the last page. If that page
                // has no Annots array, GetAsArray gives null and the test fails with an exception.
                PdfDictionary annot = reader.GetPageN(reader.NumberOfPages).GetAsArray(PdfName.Annots).GetAsDict(0);
                Assert.Equal(PdfName.Stamp, annot.GetAsName(PdfName.Subtype));
                // The annotation's T entry must hold the seal's unit name, read as Unicode.
                Assert.Equal("南京测试采购代理有限公司", annot.GetAsString(PdfName.T).ToUnicodeString());
                Assert.True((bool)TestUtil.Call(frm, "IsPackFileSign", strPdf));

                bool bSignButton = true;
                using (DialogDriver drv = new DialogDriver(dlg =>
                {
                    strShown = TestUtil.Get<Control>(dlg, "axPDF").Text;
                    bSignButton = TestUtil.Get<Button>(dlg, "btnSign").Visible;
                }))
                {
                    TestUtil.Call(frm, "OnViewPDF", BzjPdf);
                    drv.Check();
                }
                Assert.Contains(BzjPdf, strShown);
                Assert.False(bSignButton);
                // Viewing must not add a seal, so the count stays at the 1 seen after signing.
                Assert.Equal(1, sign.GetSignCount());
                TestUtil.Close(frm);
            }
        }

        // The error form lists what ValidateAllPage reports (a page with an empty required
        // field, not a page without one) and opens the chosen page; closing only hides it.
        [Fact]
        public void CheckErrListsPagesWithErrorsAndOpensTheChosenOne()
        {
            using (ZBFrm frm = TestUtil.NewFrm())
            {
                TestUtil.Call(frm, "bNew_ItemClick", null, null);
                XmlDocument prj = TestUtil.Get<XmlDocument>(frm, "g_xmlPrj");
                // Every display value is set to "1" so that no required field is empty, before the
                // one below is cleared.
                foreach (XmlNode item in prj.SelectNodes("lantenia/displayfield/item")) item.Attributes["value"].Value = "1";
                // A required field of the cover page (1.html) is left empty.
                TestUtil.Call(frm, "SetXmlDisplay", "招标文件编制人姓名", "");

                TestUtil.Call(frm, "bCheckErr_ItemClick", null, null);
                FrmErrorCheck dlg = TestUtil.Get<FrmErrorCheck>(frm, "g_FrmError");
                ListView lv = TestUtil.Get<ListView>(dlg, "lvPages");
                ArrayList arrName = new ArrayList(), arrUrl = new ArrayList(), arrError = new ArrayList();
                // Fresh lists are computed only to compare with the dialog: each row's Text is a
                // page name and SubItems[1] is its error count.
                frm.ValidateAllPage(ref arrName, ref arrUrl, ref arrError);
                Assert.True(dlg.Visible);
                Assert.Equal(arrName.Count, lv.Items.Count);
                for (int i = 0; i < lv.Items.Count; i++)
                {
                    Assert.Equal(arrName[i], lv.Items[i].Text);
                    Assert.Equal(arrError[i], lv.Items[i].SubItems[1].Text);
                }
                Assert.Equal(new ArrayList { "封面" }, arrName);
                // Each row's Tag holds the page url that the double click opens.
                Assert.Equal("1.html", lv.Items[0].Tag);
                lv.Items[0].Selected = true;
                // The handler is called directly after selecting the row, since the test cannot
                // double-click.
                TestUtil.Call(dlg, "lvPages_DoubleClick", lv, EventArgs.Empty);
                Assert.True(TestUtil.Get<bool>(frm, "g_bValidate"));

                // Closing must only hide the form and not dispose it, because the next bCheckErr
                // call shows this same instance again.
                dlg.Close();
                Assert.False(dlg.Visible);
                Assert.False(dlg.IsDisposed);
                TestUtil.Call(frm, "bCheckErr_ItemClick", null, null);
                Assert.True(dlg.Visible);
                dlg.Close();
                TestUtil.Close(frm);
            }
        }

        /// <summary>
        /// A saved project from the shipped template, opened as the start page opens one.
        /// </summary>
        private static ZBFrm OpenProject()
        {
            // The shipped template is copied under a new name into a directory from NewDir, so the
            // test writes into a project of its own.
            string strPrj = Path.Combine(TestUtil.NewDir(), "测试项目.yzf");
            File.Copy(Path.Combine(TestUtil.AppDir, "zfcg_zb.xml"), strPrj);
            ZBFrm frm = TestUtil.NewFrm();
            TestUtil.Call(frm, "OnOpenProject", strPrj);
            return frm;
        }

        /// <summary>
        /// Acts on the next FrmSign shown modally, then closes it.
        /// </summary>
        private class DialogDriver : IDisposable
        {
            /// <summary>
            /// This is the Windows Forms timer, so each Tick runs on the UI thread inside whatever
            /// message loop is running, including a modal dialog's.
            /// </summary>
            private readonly Timer timer = new Timer();
            private Exception error;
            private bool bDone;

            public DialogDriver(Action<FrmSign> act)
            {
                // The driver polls every 100 ms for the dialog.
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        FrmSign dlg = f as FrmSign;
                        // Forms that are not FrmSign, or not yet visible, are passed over until a
                        // later tick.
                        if (null == dlg || !dlg.Visible) continue;
                        // The timer stops before the action runs, so the action runs at most once,
                        // even if it pumps messages or the dialog stays open.
                        timer.Stop();
                        try { act(dlg); }
                        catch (Exception ex) { error = ex; }
                        bDone = true;
                        // The dialog is closed even when the action threw, so that the modal call
                        // in the test returns.
                        dlg.Close();
                        break;
                    }
                };
                timer.Start();
            }

            public void Check()
            {
                Assert.True(bDone, "FrmSign was not shown");
                if (null != error) throw error;
            }

            public void Dispose()
            {
                // Stopping the timer here keeps it from driving a FrmSign that a later step of the
                // test shows.
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
