// Stands in for Aspose.Words (paid licence): the document nodes YDWord uses, each a thin wrapper
// over a DocumentFormat.OpenXml 3.5.1 element.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum NodeType { Any, Paragraph, Table }

    public class Node
    {
        internal OpenXmlElement m_Element;
        internal Document m_Doc;

        internal Node()
        {
        }

        internal Node(OpenXmlElement element, Document doc)
        {
            m_Element = element;
            m_Doc = doc;
        }

        internal static Node Wrap(OpenXmlElement element, Document doc)
        {
            if (element == null) return null;
            // Here a Body's ParentNode is the Document itself, whereas in Aspose.Words a Body sits
            // under a Section.
            if (element is W.Document) return doc;
            if (element is W.Body) return new Body(element, doc);
            if (element is W.Paragraph) return new Paragraph(element, doc);
            if (element is W.Table) return new Tables.Table(element, doc);
            if (element is W.TableRow) return new Tables.Row(element, doc);
            if (element is W.TableCell) return new Tables.Cell(element, doc);
            // Each call makes a new wrapper, so two Node objects for one element are not
            // reference-equal. Aspose.Words keeps one object per node. Runs and text are wrapped
            // as CompositeNode here rather than as their own node types.
            return new CompositeNode(element, doc);
        }

        public virtual NodeType NodeType
        {
            get { return NodeType.Any; }
        }

        public CompositeNode ParentNode
        {
            get { return (CompositeNode)Wrap(m_Element.Parent, m_Doc); }
        }

        public Document Document
        {
            get { return m_Doc; }
        }

        public Range Range
        {
            get { return new Range(this); }
        }

        public Node Clone(bool isCloneChildren)
        {
            return Wrap(m_Element.CloneNode(isCloneChildren), m_Doc);
        }

        public void Remove()
        {
            m_Element.Remove();
        }
    }

    public class CompositeNode : Node, IEnumerable
    {
        internal CompositeNode()
        {
        }

        internal CompositeNode(OpenXmlElement element, Document doc) : base(element, doc)
        {
        }

        // The child nodes: the child elements less the properties (pPr, tcPr, sectPr, ...).
        internal List<OpenXmlElement> ChildElements()
        {
            return m_Element.ChildElements.Where(e => !e.LocalName.EndsWith("Pr")).ToList();
        }

        public bool HasChildNodes
        {
            get { return ChildElements().Count > 0; }
        }

        public Node InsertAfter(Node newChild, Node refChild)
        {
            m_Element.InsertAfter(newChild.m_Element, refChild.m_Element);
            return newChild;
        }

        public void RemoveAllChildren()
        {
            foreach (OpenXmlElement e in ChildElements())
            {
                e.Remove();
            }
        }

        public Node GetChild(NodeType nodeType, int index, bool isDeep)
        {
            IEnumerable<OpenXmlElement> elements = isDeep ? m_Element.Descendants() : m_Element.ChildElements;
            // NodeType.Any matches only nodes wrapped with type Any here, meaning neither
            // paragraphs nor tables. In Aspose.Words, Any matches every node.
            return elements.Select(e => Wrap(e, m_Doc)).Where(n => n.NodeType == nodeType).ElementAtOrDefault(index);
        }

        public IEnumerator GetEnumerator()
        {
            return ChildElements().Select(e => Wrap(e, m_Doc)).GetEnumerator();
        }
    }

    public class Body : CompositeNode
    {
        internal Body(OpenXmlElement element, Document doc) : base(element, doc)
        {
        }
    }

    // A .docx body is taken as one section.
    public class Section : CompositeNode
    {
        internal Section(OpenXmlElement body, Document doc) : base(body, doc)
        {
        }

        public Body Body
        {
            get { return new Body(m_Element, m_Doc); }
        }
    }

    public class Paragraph : CompositeNode
    {
        internal Paragraph(OpenXmlElement element, Document doc) : base(element, doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Paragraph; }
        }

        // The last paragraph of the body (only the section properties follow it).
        public bool IsEndOfSection
        {
            get { return m_Element.Parent is W.Body && m_Element.ElementsAfter().All(e => e is W.SectionProperties); }
        }
    }
}

namespace Aspose.Words.Tables
{
    public enum CellMerge { None, First, Previous }
    public enum CellVerticalAlignment { Top, Center }

    public class Table : CompositeNode
    {
        internal Table(OpenXmlElement element, Document doc) : base(element, doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Table; }
        }

        public RowCollection Rows
        {
            get { return new RowCollection(this); }
        }
    }

    public class RowCollection
    {
        private Table m_Table;

        internal RowCollection(Table table)
        {
            m_Table = table;
        }

        private List<W.TableRow> GetRows()
        {
            return m_Table.m_Element.Elements<W.TableRow>().ToList();
        }

        public Row this[int index]
        {
            get { return new Row(GetRows()[index], m_Table.m_Doc); }
        }

        public int Count
        {
            get { return GetRows().Count; }
        }

        public void Insert(int index, Node row)
        {
            List<W.TableRow> rows = GetRows();
            if (index < rows.Count)
                rows[index].InsertBeforeSelf(row.m_Element);
            else
                m_Table.m_Element.AppendChild(row.m_Element);
        }

        public void Remove(Node row)
        {
            row.Remove();
        }
    }

    public class Row : CompositeNode
    {
        internal Row(OpenXmlElement element, Document doc) : base(element, doc)
        {
        }

        public Cell[] Cells
        {
            get { return m_Element.Elements<W.TableCell>().Select(c => new Cell(c, m_Doc)).ToArray(); }
        }
    }

    public class Cell : CompositeNode
    {
        internal Cell(OpenXmlElement element, Document doc) : base(element, doc)
        {
        }
    }
}
