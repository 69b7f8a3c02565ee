/*
 * Produces PDFs in three ways. SheetPDFCreator.exe is run with its parameters handed over in a
 * GB2312 text file, a Word document is converted with Aspose.Words, and a single JPEG is placed on
 * an A4 page with iTextSharp. The first two report failure as false, while Jpg2PDF lets exceptions
 * propagate.
 */
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace ZBTools
{
    class PDFHelper
    {
        /// <summary>
        /// 检查清单生成PDF文档(独立进程生成PDF)
        /// </summary>
        /// <param name="strParms"></param>
        /// <returns></returns>
        public static bool BuildGLDSheetPDF(string strParms)
        {
            // Parameters are passed through SheetPDFCreator.txt in the startup folder rather than
            // the command line. The file is overwritten on each call and the process starts with
            // no arguments. The method blocks until the process exits, and true means only that it
            // started and exited, not that a PDF was made.
            string strSheetExe = Path.Combine(Application.StartupPath, "SheetPDFCreator.exe");
            string strParmsFile = Path.Combine(Application.StartupPath, "SheetPDFCreator.txt");
            if (!File.Exists(strSheetExe))
                return false;
            File.WriteAllText(strParmsFile, strParms, Encoding.GetEncoding("gb2312"));//写参数
            string fileDir = Application.StartupPath;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = strSheetExe;
            startInfo.Arguments = "";
            startInfo.WorkingDirectory = fileDir;
            try
            {
                Process process = Process.Start(startInfo);
                process.WaitForExit();
                process.Dispose();
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 将Word直接该为PDFDoc
        /// </summary>
        /// <param name="strWord"></param>
        /// <param name="strPdf"></param>
        /// <returns></returns>
        public static bool MSWord2PDF(string strWord, string strPdf)
        {
            try
            {
                // Word bookmarks are shown at the first outline level of the PDF. Any load or save
                // error returns false.
                Aspose.Words.Saving.PdfSaveOptions opt = new Aspose.Words.Saving.PdfSaveOptions();
                opt.BookmarksOutlineLevel = 1;
                Aspose.Words.Document doc = new Aspose.Words.Document(strWord);
                doc.Save(strPdf, opt);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static void Jpg2PDF(string jpgfile, string pdf)
        {
            // A4 with 25-point margins on every side. The output file is created or truncated, and
            // the image is opened with shared read/write so another process may still have it
            // open.
            Document document = new Document(iTextSharp.text.PageSize.A4, 25, 25, 25, 25);
            using (FileStream fs = new FileStream(pdf, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                document.Open();

                using (FileStream fImage = new FileStream(jpgfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(fImage);
                    // Only images larger than the page less both 25-point margins are scaled;
                    // ScaleToFit keeps the aspect ratio. With A4 at 595 x 842 the box is 545 x 792.
                    // Smaller images keep their size.
                    if (image.Height > PageSize.A4.Height - 50)
                    {
                        image.ScaleToFit(PageSize.A4.Width - 50, PageSize.A4.Height - 50);
                    }
                    else if (image.Width > PageSize.A4.Width - 50)
                    {
                        image.ScaleToFit(PageSize.A4.Width - 50, PageSize.A4.Height - 50);
                    }

                    image.Alignment = Element.ALIGN_MIDDLE;
                    // Only one image is added, so the PDF has a single page.
                    document.Add(image);
                }

                // Closing the document finishes writing the PDF while fs is still open; the using
                // block disposes the stream only afterwards.
                document.Close();
            }
        }
    }
}
