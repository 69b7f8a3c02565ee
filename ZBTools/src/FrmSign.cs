using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZBTools.BLL;

namespace ZBTools
{
    /// <summary>
    /// Shows a PDF in the reader control. In sign mode the 签章 button puts the USB key's seal into
    /// the file itself: a stamp annotation named "ZBSeal&lt;n&gt;" on the last page, drawn as a red
    /// seal with the certificate's unit name, holding the signing certificate's data as its contents
    /// and the unit name as its title. GetSignCount reads the seals back from the file.
    /// </summary>
    public partial class FrmSign : XtraForm
    {
        private const string g_strSealPrefix = "ZBSeal";
        private const float g_fSealSize = 120f;

        private string g_strPdf = string.Empty;
        private bool g_bViewOnly = false;

        public FrmSign()
        {
            InitializeComponent();
        }

        public void SetPdf(string strPdf)
        {
            g_strPdf = strPdf;
            g_bViewOnly = false;
        }

        public void SetViewOnlyPdf(string strPdf)
        {
            g_strPdf = strPdf;
            g_bViewOnly = true;
        }

        /// <summary>
        /// The seals the file holds now; 0 for a missing file.
        /// </summary>
        public int GetSignCount()
        {
            if (!File.Exists(g_strPdf)) return 0;
            PdfReader reader = new PdfReader(File.ReadAllBytes(g_strPdf));
            int nCount = CountSeals(reader);
            reader.Close();
            return nCount;
        }

        private static int CountSeals(PdfReader reader)
        {
            int nCount = 0;
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                PdfArray arrAnnot = reader.GetPageN(i).GetAsArray(PdfName.Annots);
                if (null == arrAnnot) continue;
                for (int j = 0; j < arrAnnot.Size; j++)
                {
                    PdfDictionary annot = arrAnnot.GetAsDict(j);
                    if (null == annot || !PdfName.Stamp.Equals(annot.GetAsName(PdfName.Subtype))) continue;
                    PdfString strName = annot.GetAsString(PdfName.Nm);
                    if (null != strName && strName.ToUnicodeString().StartsWith(g_strSealPrefix)) nCount++;
                }
            }
            return nCount;
        }

        private void FrmSign_Load(object sender, EventArgs e)
        {
            axPDF.ShowMenus = 0;
            axPDF.ShowTools = 0;
            axPDF.ShowSigns = g_bViewOnly ? 0 : 1;
            btnSign.Visible = !g_bViewOnly;
            if (g_bViewOnly) this.Text = "查看PDF";
            ShowPdf();
        }

        private void ShowPdf()
        {
            axPDF.WebOpenLocalFile(g_strPdf);
            lblSign.Text = string.Format("{0}    已签章 {1} 处", Path.GetFileName(g_strPdf), GetSignCount());
        }

        private void btnSign_Click(object sender, EventArgs e)
        {
            if (!File.Exists(g_strPdf))
            {
                MessageBox.Show(this, "PDF文件不存在！\n\n   " + g_strPdf, "无法签章", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string strUnitName = UsbKeyBLL.GetCertUnitName();
            string strCertSign = UsbKeyBLL.GetSignSC().GetSelCertSign();
            if (string.IsNullOrEmpty(strUnitName) || string.IsNullOrEmpty(strCertSign))
            {
                MessageBox.Show(this, "系统没有检测到加密锁，请检查加密锁是否正确连接！", "无法签章", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            AddSeal(g_strPdf, strUnitName, strCertSign);
            ShowPdf();
        }

        /// <summary>
        /// Seals go on the last page, from its lower right corner leftwards, four to a row.
        /// </summary>
        private static void AddSeal(string strPdf, string strUnitName, string strCertSign)
        {
            PdfReader reader = new PdfReader(File.ReadAllBytes(strPdf));
            int nSeal = CountSeals(reader);
            int nPage = reader.NumberOfPages;
            Rectangle rcPage = reader.GetCropBox(nPage);
            float fX = rcPage.Right - 36 - g_fSealSize - (nSeal % 4) * (g_fSealSize + 10);
            float fY = rcPage.Bottom + 36 + (nSeal / 4) * (g_fSealSize + 10);
            using (MemoryStream ms = new MemoryStream())
            {
                PdfStamper stamper = new PdfStamper(reader, ms);
                PdfAnnotation annot = PdfAnnotation.CreateStamp(stamper.Writer, new Rectangle(fX, fY, fX + g_fSealSize, fY + g_fSealSize), strCertSign, g_strSealPrefix);
                annot.Put(PdfName.Nm, new PdfString(g_strSealPrefix + (nSeal + 1)));
                annot.Put(PdfName.T, new PdfString(strUnitName, PdfObject.TEXT_UNICODE));
                annot.Flags = PdfAnnotation.FLAGS_PRINT | PdfAnnotation.FLAGS_LOCKED;
                annot.SetAppearance(PdfName.N, DrawSeal(stamper.Writer, strUnitName));
                stamper.AddAnnotation(annot, nPage);
                stamper.Close();
                File.WriteAllBytes(strPdf, ms.ToArray());
            }
            reader.Close();
        }

        /// <summary>
        /// A red ring with the unit name across its middle (in the built-in Chinese font, as the
        /// bill PDF uses).
        /// </summary>
        private static PdfAppearance DrawSeal(PdfWriter writer, string strUnitName)
        {
            float fCenter = g_fSealSize / 2;
            PdfAppearance app = PdfAppearance.CreateAppearance(writer, g_fSealSize, g_fSealSize);
            app.SetColorStroke(new BaseColor(220, 0, 0));
            app.SetColorFill(new BaseColor(220, 0, 0));
            app.SetLineWidth(3f);
            app.Circle(fCenter, fCenter, fCenter - 3);
            app.Stroke();
            app.BeginText();
            app.SetFontAndSize(BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED), 8f);
            app.ShowTextAligned(Element.ALIGN_CENTER, strUnitName, fCenter, fCenter - 4, 0);
            app.EndText();
            return app;
        }
    }
}
