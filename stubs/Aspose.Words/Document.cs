// Stands in for Aspose.Words (paid licence): a .docx read and written with DocumentFormat.OpenXml
// 3.5.1; PDF is made by LibreOffice (soffice --headless --convert-to pdf).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum ImportFormatMode { KeepSourceFormatting }

    public class Document : CompositeNode
    {
        internal WordprocessingDocument m_Package;

        public Document(string fileName)
        {
            // Read into memory, so the file may be saved over while the document is open.
            MemoryStream ms = new MemoryStream();
            byte[] data = File.ReadAllBytes(fileName);
            ms.Write(data, 0, data.Length);
            m_Package = WordprocessingDocument.Open(ms, true);
            m_Element = m_Package.MainDocumentPart.Document;
            m_Doc = this;
        }

        public Section[] Sections
        {
            get { return new Section[] { new Section(m_Package.MainDocumentPart.Document.Body, this) }; }
        }

        public void Save(string fileName)
        {
            // Word wants a paragraph in every cell (rows copied with emptied cells have none).
            foreach (W.TableCell cell in m_Element.Descendants<W.TableCell>())
            {
                if (!cell.Elements<W.Paragraph>().Any())
                    cell.AppendChild(new W.Paragraph());
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (m_Package.Clone(ms))
                {
                }
                File.WriteAllBytes(fileName, ms.ToArray());
            }
        }

        public void Save(string fileName, Saving.PdfSaveOptions saveOptions)
        {
            string strDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            try
            {
                string strDocx = Path.Combine(strDir, "doc.docx");
                Save(strDocx);
                // Headings and bookmarks go into the PDF outline unless the level is 0. A profile
                // folder of its own keeps it apart from an office already running.
                string strProfile = new Uri(Path.Combine(Path.GetTempPath(), "ZBTools_soffice")).AbsoluteUri;
                string strFilter = string.Format("pdf:writer_pdf_Export:{{\\\"ExportBookmarks\\\":{{\\\"type\\\":\\\"boolean\\\",\\\"value\\\":\\\"{0}\\\"}}}}", saveOptions.BookmarksOutlineLevel > 0 ? "true" : "false");
                ProcessStartInfo psi = new ProcessStartInfo("soffice", string.Format("\"-env:UserInstallation={0}\" --headless --convert-to \"{1}\" --outdir \"{2}\" \"{3}\"", strProfile, strFilter, strDir, strDocx));
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                string strOutput;
                using (Process p = Process.Start(psi))
                {
                    strOutput = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                    p.WaitForExit();
                }
                string strPdf = Path.Combine(strDir, "doc.pdf");
                if (!File.Exists(strPdf))
                    throw new Exception("soffice: " + strOutput);
                if (File.Exists(fileName))
                    File.Delete(fileName);
                File.Move(strPdf, fileName);
            }
            finally
            {
                Directory.Delete(strDir, true);
            }
        }
    }

    public class NodeImporter
    {
        private Document m_Src;
        private Document m_Dst;

        public NodeImporter(Document srcDoc, Document dstDoc, ImportFormatMode importFormatMode)
        {
            m_Src = srcDoc;
            m_Dst = dstDoc;
        }

        // A copy for the destination; the styles it names that the destination lacks are copied
        // from the source, so it keeps its formatting.
        public Node ImportNode(Node srcNode, bool isImportChildren)
        {
            OpenXmlElement element = srcNode.m_Element.CloneNode(isImportChildren);
            StyleDefinitionsPart src = m_Src.m_Package.MainDocumentPart.StyleDefinitionsPart;
            StyleDefinitionsPart dst = m_Dst.m_Package.MainDocumentPart.StyleDefinitionsPart;
            if (src != null && dst != null)
            {
                foreach (OpenXmlElement e in element.Descendants().Where(d => d.LocalName == "pStyle" || d.LocalName == "rStyle" || d.LocalName == "tblStyle"))
                {
                    string strId = e.GetAttributes().First(a => a.LocalName == "val").Value;
                    W.Style style = src.Styles.Elements<W.Style>().FirstOrDefault(s => s.StyleId == strId);
                    if (style != null && !dst.Styles.Elements<W.Style>().Any(s => s.StyleId == strId))
                        dst.Styles.AppendChild(style.CloneNode(true));
                }
            }
            return Node.Wrap(element, m_Dst);
        }
    }
}

namespace Aspose.Words.Saving
{
    public class PdfSaveOptions
    {
        public int BookmarksOutlineLevel { get; set; }
    }
}

namespace Aspose.Words.Reporting
{
    // The code only names this namespace, which an assembly holds only through a type.
    internal class NamespaceHolder
    {
    }
}
