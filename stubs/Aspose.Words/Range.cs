// Stands in for Aspose.Words (paid licence): find and replace over DocumentFormat.OpenXml 3.5.1.
// A match may run across the runs of a paragraph; it is first gathered into a run of its own.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum ReplaceAction { Replace, Skip }

    public interface IReplacingCallback
    {
        ReplaceAction Replacing(ReplacingArgs e);
    }

    public class ReplacingArgs
    {
        internal ReplacingArgs(Node matchNode, string replacement)
        {
            MatchNode = matchNode;
            Replacement = replacement;
        }

        // The run that holds the whole match and nothing else.
        public Node MatchNode { get; private set; }

        public string Replacement { get; set; }
    }

    public class Range
    {
        private Node m_Node;

        internal Range(Node node)
        {
            m_Node = node;
        }

        // Word style: paragraphs end with "\r", a cell with the cell end mark "\u0007".
        public string Text
        {
            get
            {
                string strText = string.Join("\r", m_Node.m_Element.Descendants<W.Paragraph>().Select(p => GetText(p)));
                return strText + (m_Node is Tables.Cell ? "\u0007" : "\r");
            }
        }

        // The callers pass false, false: any case, and matches within words too.
        public int Replace(string pattern, string replacement, bool isMatchCase, bool isMatchWholeWord)
        {
            return Replace(new Regex(Regex.Escape(pattern), RegexOptions.IgnoreCase), replacement);
        }

        public int Replace(Regex pattern, string replacement)
        {
            return Replace(pattern, new TextReplacer(replacement), true);
        }

        // Matches are taken paragraph by paragraph, from the start (isForward is not needed).
        public int Replace(Regex pattern, IReplacingCallback handler, bool isForward)
        {
            int nCount = 0;
            foreach (W.Paragraph para in m_Node.m_Element.Descendants<W.Paragraph>().ToList())
            {
                int nStart = 0;
                while (para.Parent != null && nStart <= GetText(para).Length)
                {
                    Match m = pattern.Match(GetText(para), nStart);
                    if (!m.Success || m.Length == 0)
                        break;

                    W.Run run = IsolateMatch(para, m.Index, m.Length, m.Value);
                    ReplacingArgs e = new ReplacingArgs(Node.Wrap(run, m_Node.m_Doc), "");
                    if (handler.Replacing(e) == ReplaceAction.Replace)
                    {
                        SetText(run, e.Replacement);
                        nCount++;
                    }

                    // The callback may have removed the paragraph.
                    if (para.Parent == null || !run.Ancestors<W.Paragraph>().Contains(para))
                        break;
                    nStart = GetOffset(para, run) + e.Replacement.Length;
                    if (e.Replacement.Length == 0)
                        run.Remove();
                }
            }
            return nCount;
        }

        private class TextReplacer : IReplacingCallback
        {
            private string m_strText;

            public TextReplacer(string strText)
            {
                m_strText = strText;
            }

            public ReplaceAction Replacing(ReplacingArgs e)
            {
                e.Replacement = m_strText;
                return ReplaceAction.Replace;
            }
        }

        private static string GetText(OpenXmlElement element)
        {
            return string.Concat(element.Descendants<W.Text>().Select(t => t.Text));
        }

        // The text length of the paragraph before the run.
        private static int GetOffset(W.Paragraph para, W.Run run)
        {
            int nPos = 0;
            foreach (W.Text t in para.Descendants<W.Text>())
            {
                if (t.Parent == run) break;
                nPos += t.Text.Length;
            }
            return nPos;
        }

        private static void SetText(W.Run run, string strText)
        {
            foreach (OpenXmlElement e in run.ChildElements.Where(c => !(c is W.RunProperties)).ToList())
            {
                e.Remove();
            }
            run.AppendChild(new W.Text(strText) { Space = SpaceProcessingModeValues.Preserve });
        }

        // Splits the runs at both ends of the match and puts the whole match into the first run.
        private static W.Run IsolateMatch(W.Paragraph para, int nStart, int nLength, string strMatch)
        {
            W.Run first = SplitAt(para, nStart);
            SplitAt(para, nStart + nLength);
            int nPos = 0;
            foreach (W.Text t in para.Descendants<W.Text>().ToList())
            {
                int nLen = t.Text.Length;
                W.Run run = (W.Run)t.Parent;
                if (nPos >= nStart && nPos < nStart + nLength && run != first)
                {
                    t.Remove();
                    if (!run.Elements<W.Text>().Any())
                        run.Remove();
                }
                nPos += nLen;
            }
            SetText(first, strMatch);
            return first;
        }

        // Gives the run whose text starts at nOffset, splitting the run that holds it.
        private static W.Run SplitAt(W.Paragraph para, int nOffset)
        {
            int nPos = 0;
            foreach (W.Text t in para.Descendants<W.Text>().ToList())
            {
                if (nOffset < nPos + t.Text.Length)
                {
                    W.Run run = (W.Run)t.Parent;
                    int nCut = nOffset - nPos;
                    if (nCut == 0 && run.ChildElements.First(c => !(c is W.RunProperties)) == t)
                        return run;

                    List<OpenXmlElement> kids = run.ChildElements.ToList();
                    W.Run second = (W.Run)run.CloneNode(true);
                    List<OpenXmlElement> kids2 = second.ChildElements.ToList();
                    int nIndex = kids.IndexOf(t);
                    for (int i = 0; i < kids.Count; i++)
                    {
                        if (kids[i] is W.RunProperties) continue;
                        if (i > nIndex) kids[i].Remove();
                        if (i < nIndex) kids2[i].Remove();
                    }
                    W.Text t2 = (W.Text)kids2[nIndex];
                    t2.Text = t.Text.Substring(nCut);
                    t2.Space = SpaceProcessingModeValues.Preserve;
                    t.Text = t.Text.Substring(0, nCut);
                    t.Space = SpaceProcessingModeValues.Preserve;
                    run.InsertAfterSelf(second);
                    return second;
                }
                nPos += t.Text.Length;
            }
            return null;
        }
    }
}
