// Placeholder for the Aspose.Words stand-in (compile-only; replaced by the real stand-in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Aspose.Words
{
    public enum NodeType { Any, Document, Section, Body, Paragraph, Run, Table, Row, Cell }
    public enum ImportFormatMode { UseDestinationStyles, KeepSourceFormatting }
    public enum ParagraphAlignment { Left, Center, Right, Justify }
    public enum Underline { None, Single }
    public enum ReplaceAction { Replace, Skip, Stop }

    public class Node
    {
        public virtual NodeType NodeType { get { throw new NotImplementedException(); } }
        public CompositeNode ParentNode { get { throw new NotImplementedException(); } }
        public Document Document { get { throw new NotImplementedException(); } }
        public Range Range { get { throw new NotImplementedException(); } }
        public Node Clone(bool deep) { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
    }
    public class CompositeNode : Node, IEnumerable
    {
        public bool HasChildNodes { get { throw new NotImplementedException(); } }
        public Node InsertAfter(Node newChild, Node refChild) { throw new NotImplementedException(); }
        public void RemoveAllChildren() { throw new NotImplementedException(); }
        public Node GetChild(NodeType type, int index, bool deep) { throw new NotImplementedException(); }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }
    public class Paragraph : CompositeNode { public bool IsEndOfSection { get { throw new NotImplementedException(); } } }
    public class Body : CompositeNode { }
    public class Section : CompositeNode { public Body Body { get { throw new NotImplementedException(); } } }
    public class SectionCollection : IEnumerable { public IEnumerator GetEnumerator() { throw new NotImplementedException(); } }
    public class Document : CompositeNode
    {
        public Document(string path) { throw new NotImplementedException(); }
        public SectionCollection Sections { get { throw new NotImplementedException(); } }
        public void Save(string path) { throw new NotImplementedException(); }
        public void Save(string path, Saving.PdfSaveOptions options) { throw new NotImplementedException(); }
    }
    public class Range
    {
        public string Text { get { throw new NotImplementedException(); } }
        public int Replace(string oldValue, string newValue, bool isMatchCase, bool isMatchWholeWord) { throw new NotImplementedException(); }
        public int Replace(Regex pattern, string replacement) { throw new NotImplementedException(); }
        public int Replace(Regex pattern, IReplacingCallback handler, bool isForward) { throw new NotImplementedException(); }
    }
    public interface IReplacingCallback { ReplaceAction Replacing(ReplacingArgs e); }
    public class ReplacingArgs { public Node MatchNode { get; set; } public string Replacement { get; set; } }
    public class NodeImporter
    {
        public NodeImporter(Document src, Document dst, ImportFormatMode mode) { }
        public Node ImportNode(Node srcNode, bool isImportChildren) { throw new NotImplementedException(); }
    }
    public class Font { public System.Drawing.Color Color { get; set; } public Underline Underline { get; set; } }
    public class ParagraphFormat { public ParagraphAlignment Alignment { get; set; } }
    public class DocumentBuilder
    {
        public DocumentBuilder(Document doc) { }
        public Font Font { get { throw new NotImplementedException(); } }
        public ParagraphFormat ParagraphFormat { get { throw new NotImplementedException(); } }
        public Tables.CellFormat CellFormat { get { throw new NotImplementedException(); } }
        public void MoveToCell(int tableIndex, int rowIndex, int columnIndex, int characterIndex) { throw new NotImplementedException(); }
        public void MoveTo(Node node) { throw new NotImplementedException(); }
        public void MoveToDocumentEnd() { throw new NotImplementedException(); }
        public void Write(string text) { throw new NotImplementedException(); }
        public void Writeln() { throw new NotImplementedException(); }
        public void Writeln(string text) { throw new NotImplementedException(); }
        public void InsertHtml(string html) { throw new NotImplementedException(); }
        public void InsertHyperlink(string text, string url, bool isBookmark) { throw new NotImplementedException(); }
    }
}
namespace Aspose.Words.Tables
{
    using Aspose.Words;
    public enum CellMerge { None, First, Previous }
    public enum CellVerticalAlignment { Top, Center, Bottom }
    public class CellFormat { public CellMerge VerticalMerge { get; set; } public CellVerticalAlignment VerticalAlignment { get; set; } }
    public class Cell : CompositeNode { }
    public class CellCollection : List<Cell> { }
    public class Row : CompositeNode { public CellCollection Cells { get { throw new NotImplementedException(); } } }
    public class RowCollection : IEnumerable
    {
        public Row this[int index] { get { throw new NotImplementedException(); } }
        public int Count { get { throw new NotImplementedException(); } }
        public void Insert(int index, Node row) { throw new NotImplementedException(); }
        public void Remove(Node row) { throw new NotImplementedException(); }
        public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
    }
    public class Table : CompositeNode { public RowCollection Rows { get { throw new NotImplementedException(); } } }
}
namespace Aspose.Words.Saving
{
    public class PdfSaveOptions { public int BookmarksOutlineLevel { get; set; } }
}
namespace Aspose.Words.Reporting { internal class NamespaceHolder { } }
