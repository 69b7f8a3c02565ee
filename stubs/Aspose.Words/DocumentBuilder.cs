// Stands in for Aspose.Words (paid licence): DocumentBuilder over DocumentFormat.OpenXml 3.5.1.
// The cursor is a paragraph and the element it stands before (none: the paragraph's end).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Aspose.Words.Tables;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum ParagraphAlignment { Left, Center }
    public enum Underline { None, Single }

    // Formatting of the text written next.
    public class Font
    {
        public Color Color { get; set; }
        public Underline Underline { get; set; }
    }

    // Formatting of the paragraph at the cursor.
    public class ParagraphFormat
    {
        private DocumentBuilder m_Builder;

        internal ParagraphFormat(DocumentBuilder builder)
        {
            m_Builder = builder;
        }

        public ParagraphAlignment Alignment
        {
            set
            {
                // This stub gives Alignment only a setter, unlike Aspose.Words, where it can also
                // be read.
                W.Paragraph para = m_Builder.m_Para;
                W.ParagraphProperties ppr = para.ParagraphProperties ?? (para.ParagraphProperties = new W.ParagraphProperties());
                ppr.Justification = new W.Justification { Val = value == ParagraphAlignment.Center ? W.JustificationValues.Center : W.JustificationValues.Left };
            }
        }
    }

    public class DocumentBuilder
    {
        private Document m_Doc;
        internal W.Paragraph m_Para;
        internal W.TableCell m_Cell;
        private OpenXmlElement m_Before;

        public DocumentBuilder(Document doc)
        {
            m_Doc = doc;
            Font = new Font();
            ParagraphFormat = new ParagraphFormat(this);
            CellFormat = new CellFormat(this);
        }

        public Font Font { get; private set; }

        public ParagraphFormat ParagraphFormat { get; private set; }

        public CellFormat CellFormat { get; private set; }

        // To the start of the cell (the callers pass characterIndex 0).
        public void MoveToCell(int tableIndex, int rowIndex, int columnIndex, int characterIndex)
        {
            // MoveToCell ignores characterIndex: the cursor always lands before the first child of
            // the cell's first paragraph, and a paragraph is appended if the cell has none.
            // Aspose.Words moves to that character instead, and -1 moves to the end of the cell.
            W.Table table = m_Doc.m_Element.Descendants<W.Table>().ElementAt(tableIndex);
            m_Cell = table.Elements<W.TableRow>().ElementAt(rowIndex).Elements<W.TableCell>().ElementAt(columnIndex);
            m_Para = m_Cell.Elements<W.Paragraph>().FirstOrDefault() ?? m_Cell.AppendChild(new W.Paragraph());
            m_Before = m_Para.ChildElements.FirstOrDefault(e => !(e is W.ParagraphProperties));
        }

        // To just before the node (the callers pass a run).
        public void MoveTo(Node node)
        {
            m_Before = node.m_Element;
            m_Para = m_Before.Ancestors<W.Paragraph>().First();
            m_Cell = m_Para.Ancestors<W.TableCell>().FirstOrDefault();
        }

        public void MoveToDocumentEnd()
        {
            m_Para = m_Doc.m_Element.Descendants<W.Body>().First().Elements<W.Paragraph>().Last();
            m_Cell = null;
            m_Before = null;
        }

        public void Write(string text)
        {
            Insert(MakeRun(text, Font.Color, Font.Underline));
        }

        public void Writeln(string text)
        {
            Write(text);
            Writeln();
        }

        // Splits the paragraph at the cursor; the cursor goes on at the start of the new one.
        public void Writeln()
        {
            W.Paragraph para = new W.Paragraph();
            if (m_Para.ParagraphProperties != null)
                para.AppendChild(m_Para.ParagraphProperties.CloneNode(true));
            OpenXmlElement from = m_Before;
            while (from != null && from.Parent != m_Para)
                from = from.Parent;
            if (from != null)
            {
                foreach (OpenXmlElement e in new[] { from }.Concat(from.ElementsAfter()).ToList())
                {
                    e.Remove();
                    para.AppendChild(e);
                }
            }
            m_Para.InsertAfterSelf(para);
            m_Para = para;
        }

        // The simple HTML the callers write: text with entities, <font color=...>, <br />.
        public void InsertHtml(string html)
        {
            // The only markup honoured is text with entities, <br> and <font color>. Every other
            // tag, such as <p>, <b> or a table, is dropped and only the text inside it is kept.
            // Aspose.Words imports full HTML into paragraphs, tables and formatting.
            Stack<Color> colors = new Stack<Color>();
            colors.Push(Color.Empty);
            foreach (Match m in Regex.Matches(html, "<(/?)(\\w+)([^>]*)>|[^<]+"))
            {
                string strTag = m.Groups[2].Value.ToLower();
                if (!m.Groups[2].Success)
                {
                    Insert(MakeRun(WebUtility.HtmlDecode(m.Value), colors.Peek(), Underline.None));
                }
                else if (strTag == "br")
                {
                    Insert(MakeRun("\n", Color.Empty, Underline.None));
                }
                else if (strTag == "font" && m.Groups[1].Value == "/")
                {
                    if (colors.Count > 1) colors.Pop();
                }
                else if (strTag == "font")
                {
                    Match c = Regex.Match(m.Groups[3].Value, "color\\s*=\\s*['\"]?([#\\w]+)");
                    colors.Push(c.Success ? ColorTranslator.FromHtml(c.Groups[1].Value) : colors.Peek());
                }
            }
        }

        // isBookmark: the callers pass false, an outside address.
        public void InsertHyperlink(string text, string url, bool isBookmark)
        {
            // isBookmark is ignored, so url always becomes an external relationship. The text goes
            // into a w:hyperlink element and nothing is returned, whereas Aspose.Words inserts a
            // HYPERLINK field and returns that Field.
            HyperlinkRelationship rel = m_Doc.m_Package.MainDocumentPart.AddHyperlinkRelationship(new Uri(url, UriKind.RelativeOrAbsolute), true);
            Insert(new W.Hyperlink(MakeRun(text, Font.Color, Font.Underline)) { Id = rel.Id });
        }

        private void Insert(OpenXmlElement element)
        {
            if (m_Before != null)
                m_Before.InsertBeforeSelf(element);
            else
                m_Para.AppendChild(element);
        }

        // A run in the formatting of the text at the cursor, with the colour and underline given;
        // "\n" becomes a line break.
        private W.Run MakeRun(string strText, Color color, Underline underline)
        {
            W.Run near = (m_Before as W.Run) ?? m_Para.Elements<W.Run>().LastOrDefault();
            W.RunProperties rpr = near != null && near.RunProperties != null ? (W.RunProperties)near.RunProperties.CloneNode(true) : new W.RunProperties();
            if (!color.IsEmpty)
                rpr.Color = new W.Color { Val = string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B) };
            if (underline == Underline.Single)
                rpr.Underline = new W.Underline { Val = W.UnderlineValues.Single };
            W.Run run = new W.Run(rpr);
            string[] lines = strText.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.AppendChild(new W.Break());
                run.AppendChild(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return run;
        }
    }
}

namespace Aspose.Words.Tables
{
    // Formatting of the cell at the cursor.
    public class CellFormat
    {
        private DocumentBuilder m_Builder;

        internal CellFormat(DocumentBuilder builder)
        {
            m_Builder = builder;
        }

        private W.TableCellProperties GetProperties()
        {
            W.TableCell cell = m_Builder.m_Cell;
            return cell.TableCellProperties ?? (cell.TableCellProperties = new W.TableCellProperties());
        }

        public CellMerge VerticalMerge
        {
            set
            {
                GetProperties().VerticalMerge = value == CellMerge.None ? null : new W.VerticalMerge { Val = value == CellMerge.First ? W.MergedCellValues.Restart : W.MergedCellValues.Continue };
            }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            set
            {
                GetProperties().TableCellVerticalAlignment = new W.TableCellVerticalAlignment { Val = value == CellVerticalAlignment.Center ? W.TableVerticalAlignmentValues.Center : W.TableVerticalAlignmentValues.Top };
            }
        }
    }
}
