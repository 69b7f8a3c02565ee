/*
 * Builds the bid's commercial PDF in one pass: the cover image fills the first page, the
 * JingJiBiao XML becomes a six-column table, and every page of the description PDF is copied in
 * last. One Document and its PdfWriter stay open on a single output stream for the whole pass.
 * Each imported page keeps its own page size.
 */
using System;
using System.IO;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZBTools.XmlTools;

namespace ZBTools.BLL
{
    /// <summary>
    /// 商务标文件：封面图片、清单（zb.enzf）表格、总说明 PDF 合成一个 PDF。
    /// 清单文件是以 JingJiBiao 为根的 XML，例如
    /// &lt;JingJiBiao Name="报价清单" Total="1200"&gt;&lt;Item Xh="1" Name="保洁" Unit="月" Amount="12" Price="100" Total="1200" /&gt;&lt;/JingJiBiao&gt;
    /// （ZBBLL.generateZBXML 把这个元素原样抄进 PBZB.xml）。
    /// </summary>
    public class BILLBLL
    {
        /// <summary>
        /// Attribute names read from each Item, in column order; they line up index by index with
        /// the header texts below, so the two arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] g_strArrCol = new string[] { "Xh", "Name", "Unit", "Amount", "Price", "Total" };
        private static readonly string[] g_strArrHead = new string[] { "序号", "项目名称", "单位", "数量", "单价（元）", "合价（元）" };

        /// <summary>
        /// 生成商务标 PDF：第 1 页封面，其后清单表格，最后是总说明 PDF 的各页。
        /// </summary>
        public void GenZBBillPDF(string strBill, string strPdf, string strCover, string strDescription)
        {
            XmlDocument xmlBill = new XmlDocument();
            // With no resolver, the loader fetches no external DTDs or entities that the bill file
            // refers to.
            xmlBill.XmlResolver = null;
            xmlBill.Load(strBill);
            XmlNode xmlRoot = xmlBill.SelectSingleNode("JingJiBiao");

            Directory.CreateDirectory(Path.GetDirectoryName(strPdf));
            Document document = new Document(PageSize.A4, 25, 25, 25, 25);
            using (FileStream fs = new FileStream(strPdf, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                document.Open();

                //封面
                using (FileStream fImage = new FileStream(strCover, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    Image image = Image.GetInstance(fImage);
                    // The image is scaled only when it is larger than the A4 area inside the
                    // 25-point margins. For example, a 1000 × 1400 point image is shrunk in
                    // proportion to fit 545 × 792, while a small image keeps its own size.
                    if (image.Height > PageSize.A4.Height - 50 || image.Width > PageSize.A4.Width - 50)
                        image.ScaleToFit(PageSize.A4.Width - 50, PageSize.A4.Height - 50);
                    image.Alignment = Element.ALIGN_MIDDLE;
                    document.Add(image);
                }

                //清单表格：中文用 iTextSharp 自带的 CJK 字体 STSong-Light
                document.NewPage();
                // The font is not embedded, so the PDF viewer has to supply a matching CJK font.
                BaseFont bf = BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED);
                Font ftTitle = new Font(bf, 16, Font.BOLD);
                Font ft = new Font(bf, 10);
                Paragraph title = new Paragraph(XmlHelper.GetAttributeInnerTxt(xmlRoot, "Name"), ftTitle);
                title.Alignment = Element.ALIGN_CENTER;
                title.SpacingAfter = 12;
                document.Add(title);

                PdfPTable table = new PdfPTable(g_strArrCol.Length);
                table.WidthPercentage = 100;
                // The widths are relative and add up to 11, so the name column gets 4/11, about
                // 36% of the page width.
                table.SetWidths(new float[] { 1, 4, 1, 1.5f, 1.5f, 2 });
                // The first row is the header, and it is repeated at the top of each page the
                // table runs onto.
                table.HeaderRows = 1;
                foreach (string strHead in g_strArrHead)
                    table.AddCell(new PdfPCell(new Phrase(strHead, ft)));
                foreach (XmlNode xmlItem in xmlRoot.SelectNodes("Item"))
                {
                    foreach (string strCol in g_strArrCol)
                        table.AddCell(new PdfPCell(new Phrase(XmlHelper.GetAttributeInnerTxt(xmlItem, strCol), ft)));
                }
                PdfPCell cellSum = new PdfPCell(new Phrase("合计", ft));
                // The label spans the first five columns, so the root's Total lands under the 合价
                // column.
                cellSum.Colspan = g_strArrCol.Length - 1;
                table.AddCell(cellSum);
                table.AddCell(new PdfPCell(new Phrase(XmlHelper.GetAttributeInnerTxt(xmlRoot, "Total"), ft)));
                document.Add(table);

                //总说明：逐页导入，每页保持原来的页面大小
                PdfReader reader = new PdfReader(strDescription);
                // PdfReader numbers pages from 1, so the loop runs from 1 to NumberOfPages
                // inclusive.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    // SetPageSize applies to the next page started, so it has to come before
                    // NewPage.
                    document.SetPageSize(reader.GetPageSize(i));
                    document.NewPage();
                    writer.DirectContent.AddTemplate(writer.GetImportedPage(reader, i), 0, 0);
                }

                // Closing the document before the stream is disposed writes the end of the PDF.
                document.Close();
                // The reader stays open until after document.Close, because the imported pages are
                // written out when the document closes.
                reader.Close();
            }
        }
    }
}
