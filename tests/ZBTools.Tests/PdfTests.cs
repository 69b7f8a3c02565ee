using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZBTools.Tests
{
    public class PdfTests
    {
        private static void AssertPdf(string strFile)
        {
            Assert.True(File.Exists(strFile), strFile);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(strFile), 0, 4));
        }

        // One PDF, then all PDFs: each chosen Word template is filled and turned into its PDF
        // under the working folder's zip; the progress form is shown over the batch's range and
        // moves on with each step.
        [Fact]
        public void MakeOnePdfThenAllPdfs()
        {
            ZBFrm frm = TestUtil.SavedProject();
            string strZip = Path.Combine((string)TestUtil.Call(frm, "GetProjectDir"), "zip");
            TestUtil.CallPastReload(frm, "OnMakePDF", "保证金委托书.pdf");
            AssertPdf(Path.Combine(strZip, "保证金委托书.pdf"));

            TestUtil.CallPastVanishedProcess(frm, "OnBatPDF");
            TestUtil.Get<Timer>(frm, "m_TimerPDF").Enabled = false;
            ArrayList arrPdf = TestUtil.Get<ArrayList>(frm, "g_ArrBatPDF_PDF");
            Assert.False(File.Exists(Path.Combine(strZip, "保证金委托书.pdf")));
            FrmProgress prg = TestUtil.Get<FrmProgress>(frm, "g_FrmProgress");
            Assert.True(prg.Visible);
            Assert.Equal(arrPdf.Count, prg.GetMaxnum());
            Assert.Equal(1, prg.GetPos());
            // The steps the timer would run, up to the commercial PDF (built from the bill, not Word).
            while (arrPdf.Count > 0 && arrPdf[0].ToString().IndexOf("商务标文件") < 0)
            {
                int nPos = prg.GetPos();
                TestUtil.CallPastVanishedProcess(frm, "OnBatPDF_Step");
                // A step retried after a process vanished under Mono moves the bar twice.
                Assert.True(prg.GetPos() > nPos);
            }
            AssertPdf(Path.Combine(strZip, "评标办法细则部分.pdf"));
            AssertPdf(Path.Combine(strZip, "招标文件文字部分.pdf"));
            AssertPdf(Path.Combine(strZip, "保证金委托书.pdf"));
            prg.Hide();
            TestUtil.Close(frm);
        }

        // An uploaded jpg and Word file land at their save paths as PDFs (the jpg also as
        // itself); deleting removes them from disk, so the next save no longer packs them.
        [Fact]
        public void UploadJpgAndWordThenDelete()
        {
            ZBFrm frm = TestUtil.SavedProject();
            string strDir = (string)TestUtil.Call(frm, "GetProjectDir");
            string strJpg = Path.Combine(TestUtil.NewDir(), "封面.jpg");
            using (Bitmap bmp = new Bitmap(60, 80)) bmp.Save(strJpg, ImageFormat.Jpeg);
            OpenFileDialog dlg = TestUtil.Get<OpenFileDialog>(frm, "openDlg");

            dlg.FileName = strJpg;
            using (TestUtil.Answer(DialogResult.OK)) TestUtil.CallPastReload(frm, "OnUpPDF", "cover.jpg");
            AssertPdf(Path.Combine(strDir, "qd", "cover.pdf"));
            Assert.True(File.Exists(Path.Combine(strDir, "qd", "cover.jpg")));

            dlg.FileName = Path.Combine(TestUtil.AppDir, "wwwroot", "zfcg", "zb", "doc", "保证金委托书.docx");
            using (TestUtil.Answer(DialogResult.OK)) TestUtil.CallPastReload(frm, "OnUpPDF", "totaldescription.pdf");
            AssertPdf(Path.Combine(strDir, "qd", "totaldescription.pdf"));

            TestUtil.Call(frm, "bSave_ItemClick", null, null);
            Assert.True((bool)TestUtil.Call(frm, "HasPackFile", Path.Combine(strDir, "qd", "cover.pdf")));
            TestUtil.CallPastReload(frm, "OnDeletePDF", "cover.jpg");
            Assert.False(File.Exists(Path.Combine(strDir, "qd", "cover.pdf")));
            Assert.False(File.Exists(Path.Combine(strDir, "qd", "cover.jpg")));
            TestUtil.Call(frm, "bSave_ItemClick", null, null);
            Assert.False((bool)TestUtil.Call(frm, "HasPackFile", Path.Combine(strDir, "qd", "cover.pdf")));
            TestUtil.Close(frm);
        }
    }
}
