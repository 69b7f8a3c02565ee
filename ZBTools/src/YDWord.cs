/*
 * Builds Word files from templates with Aspose.Words: tender documents, Q&A description files,
 * scoring-method files and bid forms. Each public method copies a template to the destination (or
 * opens it directly), loads it, and replaces "{name}" placeholders from two parallel ArrayLists,
 * where ArrName[i] pairs with ArrValue[i]. Tables are grown by cloning an existing row and then
 * filled through a DocumentBuilder by table, row and column index. A "[CHAPT3REPLACE]" marker is
 * swapped for the body of a separately generated scoring file. The two static fields hand values
 * to the IReplacingCallback classes, so each caller assigns them right before the Replace call
 * that fires the callback.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;
using Aspose.Words;
using BurnCD;
using System.Text.RegularExpressions;
using ZBTools.BLL;
using Newtonsoft.Json.Linq;
using Aspose.Words.Tables;
using Aspose.Words.Reporting;

namespace ZBTools
{
    /// <summary>
    /// Holds only static members and keeps no per-instance state; the two static fields are shared
    /// by every call in the process.
    /// </summary>
    class YDWord
    {
        /// <summary>
        /// Written by GetZBDocFile and GetDYDocFile, then read by InsertDocumentAtReplaceHandler
        /// each time "[CHAPT3REPLACE]" is matched; it stays empty when the template path has
        /// neither ZBWJ_ZHF nor ZBWJ_ZDJ in it.
        /// </summary>
        private static string m_PBXZPath = string.Empty;//临时存储评标办法路径
        /// <summary>
        /// Holds the HTML-encoded text that the two HTML evaluators insert; because it is set once
        /// per Replace call, every match of that call receives the same text.
        /// </summary>
        private static string m_ReplaceValue = string.Empty;//临时存储特定条件的描述

        /// <summary>
        /// 生成答疑说明文件
        /// </summary>
        /// <param name="ArrName">答疑内容名称集合</param>
        /// <param name="ArrDYOldValue">答疑原值集合</param>
        /// <param name="ArrDYNewValue">答疑新值集合</param>
        /// <param name="ArrPageName">页面名称</param>
        /// <param name="strDYBCSM">答疑补充说明</param>
        public static string GetDYDescriptionFile(string strTempletPath, string strDestPath, ref ArrayList ArrName, ref ArrayList ArrDYOldValue, ref ArrayList ArrDYNewValue, ref ArrayList ArrPageName,string strDYBCSM)
        {
            // The template is copied over any existing destination file and only the copy is
            // edited, so the template itself is never changed. This copy and the load below sit
            // outside the try, so their exceptions reach the caller instead of the message box.
            System.IO.File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);
            DocumentBuilder builder = new DocumentBuilder(doc);
            // The first table anywhere in the document is the one that grows; AddDYDescriptionCell
            // writes through builder table index 0, so the template is expected to have this table
            // first.
            Table table = (Table)doc.GetChild(NodeType.Table, 0, true);
            try
            {
                int nIndex = 0;
                for (int i = 0; i < ArrName.Count; i++)
                {
                    // CompareTo returning 0 means an equal string; the supplementary note has no
                    // row because its text arrives separately as strDYBCSM. Index i reads all four
                    // lists, so each of them must hold at least ArrName.Count items.
                    if (0 == ArrName[i].ToString().CompareTo("答疑补充说明"))
                    {
                        continue;
                    }

                    // nIndex is both the serial number and the table row index. Row 0 is assumed
                    // to be the header. A skipped "答疑补充说明" entry takes no number and no row.
                    nIndex++;
                    string strArrName = ArrName[i].ToString();
                    string stroldvalue = ArrDYOldValue[i].ToString();
                    string strnewvalue = ArrDYNewValue[i].ToString();
                    string strUrl = ArrPageName[i].ToString();
                    // Gives an empty label for unknown page names, which leaves the first line of
                    // the chapter cell blank.
                    string strchapname = GetZBChapNameByChapUrl(strUrl);

                    // AddTableRow clones the current last row with emptied cells and appends it,
                    // and then row nIndex is filled. With a template holding a header and one
                    // empty row, two entries fill rows 1 and 2 and leave the appended row 3 empty.
                    AddTableRow(table);
                    AddDYDescriptionCell(builder, nIndex, nIndex.ToString(), strchapname, strArrName, stroldvalue, strnewvalue);
                }

                // The note goes after everything in the document, after one empty paragraph.
                // InsertHtml parses strDYBCSM as HTML, so tags in it become formatting rather than
                // visible text.
                builder.MoveToDocumentEnd();
                builder.Writeln();
                builder.InsertHtml(strDYBCSM);
                // Overwrites the copy made above; the path is returned only after this save
                // succeeds.
                doc.Save(strDestPath);
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box, and an empty path tells the caller that the
                // file was not made.
                MessageBox.Show(ex.Message);
                return string.Empty;
            }

            return strDestPath;
        }

        /// <summary>
        /// 根据网页名称获取章节的中文名称
        /// </summary>
        /// <param name="strurl"></param>
        /// <returns></returns>
        public static string GetZBChapNameByChapUrl(string strurl)
        {
            // Matching is exact and case-sensitive on the page file name. The numbered pages are
            // offset by one: "2.html" gives the first chapter and "7.html" the sixth. A null input
            // also falls to the default and returns an empty string.
            switch (strurl)
            {
                case "基本信息.html": return "项目信息";
                case "1.html": return "封面";
                case "2.html": return "第一章";
                case "3.html": return "第二章";
                case "4.html": return "第三章";
                case "5.html": return "第四章";
                case "6.html": return "第五章";
                case "7.html": return "第六章";
                case "bzj.html": return "保证金委托书";
                default: return "";
            }
        }

        /// <summary>
        /// 获取指定的招标Word文件
        /// </summary>
        /// <param name="strTempletPath">模板全路径</param>
        /// <param name="strDestPath">生成文件目标路径</param>
        /// <param name="ArrName">标题集合</param>
        /// <param name="ArrValue">值集合</param>
        /// <returns>生成的Word文件目标路径</returns>
        public static string GetZBDocFile(string strTempletPath, string strDestPath, ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            //处理保证金委托书
            if (strTempletPath.IndexOf("保证金委托书") > 0)
            {
                // The checks run in order, so a path that contains several markers takes the first
                // branch that matches. IndexOf > 0 needs the marker after the first character,
                // which a full path always provides. The returned path of GetBZJFile is not used.
                GetBZJFile(strTempletPath, strDestPath, ArrName, ArrValue);
                return strDestPath;
            }

            //处理评标办法
            if (strTempletPath.IndexOf("PBXZ_ZHF") > 0)
            {
                // A scoring template passed in directly is filled the same way it is when
                // generated as part of a tender document.
                GetPBMethod(strTempletPath, strDestPath, ref ArrName, ref ArrValue);
                return strDestPath;
            }

            if (strTempletPath.IndexOf("PBXZ_ZDJ") > 0)
            {
                // PBXZ_ZDJ templates have no data to fill, so a plain copy is the whole result.
                System.IO.File.Copy(strTempletPath, strDestPath, true);
                return strDestPath;
            }

            // The scoring template is taken from the tender template's folder and written to the
            // destination folder under a fixed file name, so each run overwrites the previous
            // scoring file there.
            string basepath = System.IO.Path.GetDirectoryName(strTempletPath);
            string destpath = System.IO.Path.GetDirectoryName(strDestPath);
            string pbxzpath = string.Empty;
            string pbxzpathdest = string.Empty;
            //评标办法模板路径
            if (strTempletPath.IndexOf("ZBWJ_ZHF") > 0)
            {
                pbxzpath = System.IO.Path.Combine(basepath, "PBXZ_ZHF.docx");
                pbxzpathdest = System.IO.Path.Combine(destpath, "PBXZ_ZHF.docx");
            }
            else if (strTempletPath.IndexOf("ZBWJ_ZDJ") > 0)
            {
                pbxzpath = System.IO.Path.Combine(basepath, "PBXZ_ZDJ.docx");
                pbxzpathdest = System.IO.Path.Combine(destpath, "PBXZ_ZDJ.docx");
            }

            // This must be set before the [CHAPT3REPLACE] Replace below, because the insertion
            // callback reads it.
            m_PBXZPath = pbxzpathdest;//临时存储，用于替换[CHAPT3REPLACE]

            // Only the comprehensive-scoring method file is generated here. If the template is
            // neither ZBWJ_ZHF nor ZBWJ_ZDJ, pbxzpathdest stays empty, and the insertion below
            // then fails on an empty path if the marker exists.
            if (pbxzpathdest.IndexOf("ZHF") > 0)
                GetPBMethod(pbxzpath, pbxzpathdest, ref ArrName, ref ArrValue);//生成评标办法文件

            // The tender copy is made only after the scoring file exists, because the
            // [CHAPT3REPLACE] callback loads that file from disk while the replace runs.
            System.IO.File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);
            // Placeholders are filled before the chapter is inserted. The inserted scoring file
            // was already filled by GetPBMethod, so it is not replaced twice.
            SetTempletReplace(doc, ArrName, ArrValue);
            //替换[CHAPT3REPLACE]
            doc.Range.Replace(new Regex("\\[CHAPT3REPLACE\\]"), new InsertDocumentAtReplaceHandler(), false);
            doc.Save(strDestPath);


            // Nothing in this method catches exceptions, so copy, load, date-parse or save
            // failures propagate to the caller.
            return strDestPath;
        }

        //生成保证金委托书
        private static string GetBZJFile(string strTempletPath, string strDestPath, ArrayList ArrName, ArrayList ArrValue)
        {
            // Only placeholders are replaced here; the deposit letter template has no tables to
            // grow.
            System.IO.File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);
            SetTempletReplace(doc, ArrName, ArrValue);
            doc.Save(strDestPath);
            return strDestPath;
        }

        /// <summary>
        /// Copies every body node of every section of srcDoc, in order, into the story that holds
        /// insertAfterNode, placing them directly after it. Section properties, headers and footers
        /// of srcDoc are not carried over, only body content.
        /// </summary>
        private static void InsertDocument(Node insertAfterNode, Document srcDoc)
        {
            // The anchor must be a block-level node, because the imported body nodes become its
            // siblings in the same story; any other node type throws ArgumentException.
            if (!insertAfterNode.NodeType.Equals(NodeType.Paragraph) & !insertAfterNode.NodeType.Equals(NodeType.Table))
                throw new System.ArgumentException("定义的插入节点有误！");

            CompositeNode dstStory = insertAfterNode.ParentNode;
            // A single importer serves all nodes, so styles and lists from srcDoc are mapped into
            // the destination once; KeepSourceFormatting keeps the scoring file's own appearance.
            NodeImporter importer = new NodeImporter(srcDoc, insertAfterNode.Document, ImportFormatMode.KeepSourceFormatting);

            foreach (Section srcSection in srcDoc.Sections)
            {
                foreach (Node srcNode in srcSection.Body)
                {
                    if (srcNode.NodeType.Equals(NodeType.Paragraph))
                    {
                        Paragraph srcPara = (Paragraph)srcNode;
                        // Skips the empty closing paragraph of each source section so that no
                        // blank line appears where sections join.
                        if (srcPara.IsEndOfSection && !srcPara.HasChildNodes)
                            continue;
                    }

                    Node newNode = importer.ImportNode(srcNode, true);
                    dstStory.InsertAfter(newNode, insertAfterNode);
                    // Moving the anchor to the node just inserted keeps the source order;
                    // inserting every node after the original anchor would reverse it.
                    insertAfterNode = newNode;
                }
            }
        }

        /// <summary>
        /// 生成答疑说明和招标文件
        /// </summary>
        /// <param name="strTempletPath">招标文件或答疑说明文件路径</param>
        /// <param name="strDestPath">生成目标文件路径</param>
        /// <param name="ArrName">招标文件基本信息标题集合</param>
        /// <param name="ArrValue">招标文件基本信息值集合</param>
        /// <param name="ArrDYName">答疑文件标题集合</param>
        /// <param name="ArrDYOldValue">答疑文件原始值集合</param>
        /// <param name="ArrDYNewValue">答疑文件新值集合</param>
        /// <param name="ArrPageName">页面名称</param>
        /// <returns>生成的Word文件目标路径</returns>
        public static string GetDYDocFile(string strTempletPath, string strDestPath, ref ArrayList ArrName, ref ArrayList ArrValue, ref ArrayList ArrDYName, ref ArrayList ArrDYOldValue, ref ArrayList ArrDYNewValue, ref ArrayList ArrPageName)
        {
            //答疑说明文件
            if (strTempletPath.IndexOf("答疑说明文件") > 0)
            {
                // If the note name appears more than once, the last value wins; if it is absent,
                // an empty note is passed on.
                string strbcsm = string.Empty;
                for (int i = 0; i < ArrName.Count; i++)
                {
                    if (0 == ArrName[i].ToString().CompareTo("答疑补充说明"))
                    {
                        strbcsm = ArrValue[i].ToString();
                    }
                }
                // GetDYDescriptionFile catches its own errors and then returns an empty string
                // instead of a path.
                return GetDYDescriptionFile(strTempletPath, strDestPath, ref ArrDYName, ref ArrDYOldValue, ref ArrDYNewValue, ref ArrPageName, strbcsm);
            }

            if (strTempletPath.IndexOf("PBXZ_ZHF") > 0)
            {
                GetPBMethod(strTempletPath, strDestPath, ref ArrName, ref ArrValue);
                return strDestPath;
            }


            if (strTempletPath.IndexOf("PBXZ_ZDJ") > 0)
            {
                System.IO.File.Copy(strTempletPath, strDestPath, true);
                return strDestPath;
            }

            // The tender copy is loaded before the scoring file is generated. This still works
            // because the callback reads the scoring file only when the Replace near the end runs.
            System.IO.File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);
            string basepath = System.IO.Path.GetDirectoryName(strTempletPath);
            string destpath = System.IO.Path.GetDirectoryName(strDestPath);
            string pbxzpath = string.Empty;
            string pbxzpathdest = string.Empty;
            //答疑后评标办法模板路径
            if (strTempletPath.IndexOf("ZBWJ_ZHF") > 0)
            {
                pbxzpath = System.IO.Path.Combine(basepath, "PBXZ_ZHF.docx");
                pbxzpathdest = System.IO.Path.Combine(destpath, "PBXZ_ZHF.docx");
            }
            else if (strTempletPath.IndexOf("ZBWJ_ZDJ") > 0)
            {
                pbxzpath = System.IO.Path.Combine(basepath, "PBXZ_ZDJ.docx");
                pbxzpathdest = System.IO.Path.Combine(destpath, "PBXZ_ZDJ.docx");
            }

            //临时存储，用于替换[CHAPT3REPLACE]
            m_PBXZPath = pbxzpathdest;

            // As in GetZBDocFile, only the comprehensive-scoring method file is generated here.
            if (pbxzpathdest.IndexOf("ZHF") > 0)
                GetPBMethod(pbxzpath, pbxzpathdest, ref ArrName, ref ArrValue);//生成评标办法文件

            //先替换答疑内容
            for (int i = 0; i < ArrDYName.Count; i++)
            {
                // The placeholder is used unescaped as a regular expression pattern, so characters
                // such as '.' or '(' inside a name act as pattern syntax. Braces that form no
                // quantifier match literally.
                string strArrDYName = "{" + ArrDYName[i].ToString() + "}";
                string strArrDYNewValue = ArrDYNewValue[i].ToString();
                
                //特殊处理
                if (ArrDYName[i].ToString() == "投标截止时间及开标时间")     strArrDYNewValue = GetChineseDate(ArrDYNewValue[i].ToString(), 0);
                // Type 0 renders year, month, day, hour and minute without zero padding; type 1
                // renders the date only. A month of 5 shows as 5, not 05.
                if (ArrDYName[i].ToString() == "考察时间") strArrDYNewValue = GetChineseDate(ArrDYNewValue[i].ToString(), 0);
                if (ArrDYName[i].ToString() == "服务时间")  strArrDYNewValue = GetChineseDate(ArrDYNewValue[i].ToString(), 1);

                // Encoding keeps markup characters in the answer as visible text inside the font
                // tag that the evaluator wraps around it; newlines are left as they are.
                m_ReplaceValue = System.Net.WebUtility.HtmlEncode(strArrDYNewValue);
                // The Q&A values are placed before the basic-information pass, so a placeholder
                // named in both lists shows the new Q&A value in red, and the later plain replace
                // finds nothing left for it.
                doc.Range.Replace(new Regex(strArrDYName), new ReplaceWithHtmlEvaluator(), false);
            }

            //替换招标文件基本信息
            SetTempletReplace(doc, ArrName, ArrValue);
            //替换[CHAPT3REPLACE]
            doc.Range.Replace(new Regex("\\[CHAPT3REPLACE\\]"), new InsertDocumentAtReplaceHandler(), false);
            // Everything in this branch is uncaught, so exceptions reach the caller before the
            // file is saved.
            doc.Save(strDestPath);

            return strDestPath;
        }

        //替换招标文件基本信息
        public static void SetTempletReplace(Document adoc, ArrayList ArrName, ArrayList ArrValue)
        {
            //替换基本信息
            for (int i = 0; i < ArrName.Count; i++)
            {
                string strArrName = "{" + ArrName[i].ToString() + "}";
                string strArrValue = ArrValue[i].ToString();

                //特殊处理
                if (0 == strArrName.CompareTo("{特定条件描述}"))
                {
                    m_ReplaceValue = System.Net.WebUtility.HtmlEncode(strArrValue);
                    adoc.Range.Replace(new Regex(strArrName), new ReplaceWithHtmlBREvaluator(), false);
                    continue;
                }

                // DateTime.Parse throws on text it cannot read, and that exception is not caught
                // here.
                if (ArrName[i].ToString() == "投标截止时间及开标时间") strArrValue = GetChineseDate(ArrValue[i].ToString(), 0);
                if (ArrName[i].ToString() == "考察时间") strArrValue = GetChineseDate(ArrValue[i].ToString(), 0);
                if (ArrName[i].ToString() == "服务时间") strArrValue = GetChineseDate(ArrValue[i].ToString(), 1);

                // The two false arguments make the match case-insensitive and allow matches inside
                // longer text; the value is inserted with the surrounding formatting and no colour
                // change.
                adoc.Range.Replace(strArrName, strArrValue, false, false);
            }           
        }

        /// <summary>
        /// 获取评标办法Word文档
        /// </summary>
        /// <param name="strTempletPath"></param>
        /// <param name="strDestPath"></param>
        /// <param name="ArrName"></param>
        /// <param name="ArrValue"></param>
        /// <returns></returns>
        public static string GetPBMethod(string strTempletPath, string strDestPath, ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            // The DataTable rows used below are filtered by their TYPE column, and the PSYS and
            // PSBZ columns fill each row. The lists are passed by reference into the business
            // layer.
            ZBBLL bll = new ZBBLL();
            DataTable dt = bll.GetXXPSDetail(ref ArrName, ref ArrValue);
            System.IO.File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);
            Table table = (Table)doc.GetChild(NodeType.Table, 0, true);
            DocumentBuilder builder = new DocumentBuilder(doc);

            // The scoring table has a fixed layout in which row 24 is the pattern row for the
            // first group and each later group's pattern row follows the previous group's clones.
            // Trace: with two rows of the first group, clones go to rows 25 and 26, nIndex ends at
            // 26, and the step below lands on 27, the next pattern row.
            int nIndex = 24;
            int nmergeRow1 = nIndex; //存储业绩评分合并开始的行号
            Row DocModelRow = table.Rows[nIndex];//设置模板row

            //添加业绩评分记录
            DataRow[] drarr = dt.Select("TYPE='业绩评分'");

            foreach (DataRow dr in drarr)
            {
                // A deep clone keeps the pattern row's formatting and borders; clones are placed
                // after the pattern row in DataTable order.
                Row rowclone = (Row)DocModelRow.Clone(true);
                nIndex++;
                table.Rows.Insert(nIndex, rowclone);
                // Writes the two text columns and marks columns 1 and 2 to merge with the row
                // above.
                AddPBMethodCell(builder, nIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }

            // Moves past the last clone onto the next group's pattern row; each group repeats this
            // same step.
            nIndex++;

            int nmergeRow2 = nIndex;//存储财务状况评分合并开始的行号
            Row DocModelRow2 = table.Rows[nIndex];//设置模板row
            drarr = dt.Select("TYPE='财务状况评分'");

            foreach (DataRow dr in drarr)
            {
                Row rowclone = (Row)DocModelRow2.Clone(true);
                nIndex++;
                table.Rows.Insert(nIndex, rowclone);
                AddPBMethodCell(builder, nIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }

            nIndex++;

            int nmergeRow3 = nIndex;//存储信誉评分合并开始的行号
            Row DocModelRow3 = table.Rows[nIndex];//设置模板row
            drarr = dt.Select("TYPE='信誉评分'");

            foreach (DataRow dr in drarr)
            {
                Row rowclone = (Row)DocModelRow3.Clone(true);
                nIndex++;
                table.Rows.Insert(nIndex, rowclone);
                AddPBMethodCell(builder, nIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }

            nIndex++;

            int nmergeRow4 = nIndex;//存储服务评分合并开始的行号
            Row DocModelRow4 = table.Rows[nIndex];//设置模板row
            drarr = dt.Select("TYPE='服务评分'");

            foreach (DataRow dr in drarr)
            {
                Row rowclone = (Row)DocModelRow4.Clone(true);
                nIndex++;
                table.Rows.Insert(nIndex, rowclone);
                AddPBMethodCell(builder, nIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }


            // 业绩评分
            builder.MoveToCell(0, nmergeRow1 + 1, 2, 0);
            // The first clone of each group starts the vertical merge in column 2, so that
            // column's cells in the following clones, marked Previous, join it into one cell. Only
            // the last group also restarts the merge in column 1.
            builder.CellFormat.VerticalMerge = CellMerge.First;

            // 财务状况评分
            builder.MoveToCell(0, nmergeRow2 + 1, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            // 信誉评分
            builder.MoveToCell(0, nmergeRow3 + 1, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            // 服务评分
            builder.MoveToCell(0, nmergeRow4 + 1, 1, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;
            builder.MoveToCell(0, nmergeRow4 + 1, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            // The pattern rows are removed only after every merge is set, because removing them
            // earlier would shift the row indexes that MoveToCell relies on.
            table.Rows.Remove(DocModelRow);
            table.Rows.Remove(DocModelRow2);

            table.Rows.Remove(DocModelRow3);
            table.Rows.Remove(DocModelRow4);

            string strPriceScore = string.Empty;
            string strContentScore = string.Empty;

            #region 替换"详细评审报价评分"和"详细评审响应性评分"

            // The last matching entry wins; a missing name leaves its placeholder replaced with an
            // empty string. The value named "详细评审招标文件响应评分" fills the "{详细评审响应性评分}" placeholder.
            for (int i = 0; i < ArrName.Count; i++)
            {
                if (ArrName[i].ToString() == "详细评审报价评分") strPriceScore = ArrValue[i].ToString();
                if (ArrName[i].ToString() == "详细评审招标文件响应评分") strContentScore = ArrValue[i].ToString();
            }

            //替换详细评审细则
            doc.Range.Replace("{详细评审报价评分}", strPriceScore, false, false);
            doc.Range.Replace("{详细评审响应性评分}", strContentScore, false, false);

            #endregion

            // Saved over the copy; the caller then reads this file as the source for the chapter
            // insertion.
            doc.Save(strDestPath);
            return strDestPath;
        }

        /// <summary>
        /// 添加表格单元格信息
        /// </summary>
        private static void AddPBMethodCell(DocumentBuilder builder, int nIndex, string strpsys, string strpsbz)
        {
            // Table index 0 is the first table in the document, the same one GetPBMethod extends.
            // Marking columns 1 and 2 as Previous makes them continue the merge from the row
            // above.
            builder.MoveToCell(0, nIndex, 1, 0);
            builder.CellFormat.VerticalMerge = CellMerge.Previous;
            builder.MoveToCell(0, nIndex, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.Previous;
            builder.MoveToCell(0, nIndex, 3, 0);
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            // The blue colour and left alignment stay set on the builder and apply to anything it
            // writes later.
            builder.Font.Color = System.Drawing.Color.Blue;
            builder.Write(strpsys);

            builder.MoveToCell(0, nIndex, 4, 0);
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.Font.Color = System.Drawing.Color.Blue;
            builder.Write(strpsbz);
        }

        /// <summary>
        /// 添加答疑内容说明
        /// </summary>
        private static void AddDYDescriptionCell(DocumentBuilder builder, int tableIndex, string strxh, string strchapname, string strarrname, string stroldvalue, string strnewvalue)
        {
            // Move to the cell in the first column of the specified row and write text.
            builder.MoveToCell(0, tableIndex, 0, 0);
            // Alignment is set before each write because the builder keeps the last paragraph
            // format as it moves between cells.
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            builder.Write(strxh);

            builder.MoveToCell(0, tableIndex, 1, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            // Writeln puts the chapter label in its own paragraph, so the item name appears on the
            // next line of the same cell.
            builder.Writeln(strchapname);
            builder.Write(strarrname);

            builder.MoveToCell(0, tableIndex, 2, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.Write(stroldvalue);

            builder.MoveToCell(0, tableIndex, 3, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.Write(strnewvalue);
        }

        /// <summary>
        /// 日期转换为中文格式
        /// </summary>
        /// <param name="strdate"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string GetChineseDate(string strdate, int type)
        {
            // Null or empty input returns an empty string without parsing.
            string retDate = string.Empty;
            if (string.IsNullOrEmpty(strdate))
                return retDate;

            // Parsing follows the current culture; text it cannot read throws FormatException to
            // the caller.
            DateTime cnldate = DateTime.Parse(strdate);

            switch (type)
            {
                case 0://开标时间
                    // Converting the integer parts with ToString gives no zero padding, so hour 9
                    // and minute 5 show as 9 and 5.
                    retDate = string.Format("{0}年{1}月{2}日{3}时{4}分", cnldate.Year.ToString(), cnldate.Month.ToString(), cnldate.Day.ToString(), cnldate.Hour.ToString(), cnldate.Minute.ToString());
                    break;
                case 1://服务时间
                    retDate = string.Format("{0}年{1}月{2}日", cnldate.Year.ToString(), cnldate.Month.ToString(), cnldate.Day.ToString());
                    break;
                case 2://完税证明时间
                    // Type 2 pads to two digits and adds seconds, so a month of 3 shows as 03; any
                    // other type returns an empty string.
                    retDate = cnldate.ToString("yyyy年MM月dd日 HH时mm分ss秒");
                    break;
                default:
                    break;
            }
            return retDate;
        }

        #region 生成投标文件相关文档

        /// <summary>
        /// Fills a bid form: it builds a placeholder-to-value map, opens strSrcWord directly
        /// without copying it, handles table-type keys specially and replaces the rest as text,
        /// then saves to strDstWord. All errors are shown in message boxes and none are thrown to
        /// the caller.
        /// </summary>
        public static void GetTBFile(string strSrcWord, string strDstWord, ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            Dictionary<string, string> ht = new Dictionary<string, string>();
            // The dictionary indexer overwrites, so when a name repeats, its last value is the one
            // used.
            for (int i = 0; i < ArrName.Count; i++)
            {
                //开标一览表特殊处理
                if (strSrcWord.IndexOf("开标一览表") > 0)
                {
                    //特殊处理中小微型企业类型转换
                    if (ArrName[i].ToString() == "是否属于中小微型企业")
                    {
                        // For the opening summary form only, a value of "1" becomes 是 and any
                        // other value becomes 否.
                        string strshiorno = ArrValue[i].ToString() == "1" ? "是" : "否";
                        ht["{" + ArrName[i].ToString() + "}"] = strshiorno;
                        continue;
                    }

                    //特殊处理中小微型企业类型转换
                    if (ArrName[i].ToString() == "联合体投标中中小微型企业协议金额占比是否达到百分之三十")
                    {
                        string strshiorno = ArrValue[i].ToString() == "1" ? "是" : "否";
                        ht["{" + ArrName[i].ToString() + "}"] = strshiorno;
                        continue;
                    }
                }


                ht["{" + ArrName[i].ToString() + "}"] = ArrValue[i].ToString();
            }


            try
            {
                Document doc = new Document(strSrcWord);
                DocumentBuilder builder = new DocumentBuilder(doc);
                // Each key has its own try, so a failure on one key shows a message and the loop
                // goes on with the next.
                foreach (var key in ht.Keys)
                {
                    try
                    {
                        //替换List集合
                        if (strSrcWord.IndexOf("单位拟派人员表") > 0 && key == "{单位拟派人员表}"
                            || strSrcWord.IndexOf("完税证明表") > 0 && key == "{完税证明表}"
                            || strSrcWord.IndexOf("业绩资料表") > 0 && key == "{业绩资料表}"
                            || strSrcWord.IndexOf("信誉资料表") > 0 && key == "{信誉资料表}"
                            || strSrcWord.IndexOf("财务情况表") > 0 && key == "{财务情况表}"
                            || strSrcWord.IndexOf("拟投入的设施与设备表") > 0 && key == "{拟投入的设施与设备表}"
                            || strSrcWord.IndexOf("资质证明表") > 0 && key == "{资质证明表}"
                            || strSrcWord.IndexOf("其他证明文件表") > 0 && key == "{其他证明文件表}"
                            || strSrcWord.IndexOf("供应商认为需要提供的其他资格证明文件和商务资料") > 0 && key == "{供应商认为需要提供的其他资格证明文件和商务资料表}"
                            || strSrcWord.IndexOf("供应商根据编制投标文件需要提供的其他相关文件") > 0 && key == "{供应商根据编制投标文件需要提供的其他相关文件表}"
                            )
                        {
                            // The table is filled from the JSON held in the value. The break then
                            // ends the whole loop, so any keys after this one in the dictionary
                            // are not replaced in this document.
                            Table table = (Table)doc.GetChild(NodeType.Table, 0, true);
                            WordTableAddRows(builder, table, key, ht[key]);
                            break;//退出foreach
                        }

                        //开标一览表比较特殊，不是列表
                        if (strSrcWord.IndexOf("开标一览表") > 0 && key == "{是否联合体投标}")
                        {
                            // When the bid is not joint, the first row whose first cell starts
                            // with the 30% question is removed. Cell text ends with the cell mark,
                            // so IndexOf == 0 tests "starts with". With no continue, this key then
                            // goes on through the checks below.
                            if (ht[key] != "1")//非联合体投标
                            {
                                Table table = (Table)doc.GetChild(NodeType.Table, 0, true);
                                for (int i = 0; i < table.Rows.Count; i++)
                                {
                                    if (table.Rows[i].Cells[0].Range.Text.IndexOf("联合体投标中中小微型企业协议金额占比是否达到30%") == 0)
                                    {
                                        table.Rows[i].Remove();
                                        break;
                                    }
                                }
                            }

                        }

                        //商务条款偏离表,技术条款偏离表,开标一览表，没有TableStart
                        if (strSrcWord.IndexOf("商务条款偏离表") > 0 && key == "{商务条款偏离表}"
                            || strSrcWord.IndexOf("技术条款偏离表") > 0 && key == "{技术条款偏离表}"
                            || strSrcWord.IndexOf("开标一览表") > 0 && key == "{开标一览表}"
                            || strSrcWord.IndexOf("分项报价表") > 0 && key == "{分项报价表}"
                            )
                        {
                            // Unlike the list forms, continue here keeps the other placeholders of
                            // these forms being replaced.
                            Table table = (Table)doc.GetChild(NodeType.Table, 0, true);
                            WordTableAddRows(builder, table, key, ht[key]);
                            continue;
                        }


                        //特殊处理投标人基本情况表
                        if (strSrcWord.IndexOf("投标人基本情况表") > 0 && key == "{组织机构代码链接}")
                        {
                            // Runs when the organisation-code key comes up. It uses fixed rows 7,
                            // 8, 10 and 11 of the first table and reads three more keys from the
                            // map. A missing key throws KeyNotFoundException and reaches the catch
                            // after some cells may already have been cleared.
                            Table table = (Table)doc.GetChild(NodeType.Table, 0, true);

                            //组织机构代码链接
                            table.Rows[7].Cells[0].RemoveAllChildren();
                            AddTableCellText(builder, 0, 7, 0, "组织机构代码", ht["{组织机构代码链接}"]);

                            //营业执照
                            table.Rows[8].Cells[0].RemoveAllChildren();
                            AddTableCellText(builder, 0, 8, 0, "营业执照", ht["{营业执照链接}"]);

                            //开户许可证
                            table.Rows[10].Cells[0].RemoveAllChildren();
                            AddTableCellText(builder, 0, 10, 0, "开户许可证", ht["{开户许可证链接}"]);

                            //企业简介
                            table.Rows[11].Cells[1].RemoveAllChildren();
                            // The enterprise profile is written left-aligned as plain text with no
                            // link.
                            AddTableCellText(builder, 0, 11, 1, ht["{企业简介}"], "", ParagraphAlignment.Left);
                            continue;
                        }



                        //列表之外的特殊类型跳过
                        if (key == "{单位拟派人员表}"
                            || key == "{完税证明表}"
                            || key == "{业绩资料表}"
                            || key == "{信誉资料表}"
                            || key == "{财务情况表}"
                            || key == "{拟投入的设施与设备表}"
                            || key == "{资质证明表}"
                            || key == "{其他证明文件表}"
                            || key == "{供应商认为需要提供的其他资格证明文件和商务资料表}"
                            || key == "{供应商根据编制投标文件需要提供的其他相关文件表}"
                            || key == "{投标人基本情况表}"
                            || key == "{企业简介}"
                            || key == "{招标人公钥}"
                            || key == "{商务条款偏离表}"
                            || key == "{技术条款偏离表}"
                            || key == "{开标一览表}"
                            || key == "{分项报价表}"
                            || key == "{招标基本信息}"
                            || key == "{加密锁信息}"
                            )
                        {
                            // These keys are either handled above or carry JSON or other data that
                            // must not be written as text into the document.
                            continue;
                        }

                        //其他的替换处理
                        Regex regKey = new Regex(key);

                        doc.Range.Replace(regKey, ht[key]);
                    }
                    catch (Exception ex)
                    {
                        string errtxt = ex.ToString();
                        MessageBox.Show("转换Word出错！" + ex.Message);
                    }

                }

                // Any existing output is removed first, and the file is saved only if loading
                // succeeded; per-key failures do not stop the save.
                if (System.IO.File.Exists(strDstWord))
                    System.IO.File.Delete(strDstWord);

                doc.Save(strDstWord);
            }
            catch (Exception ex)
            {
                // Catches failures that happen outside the per-key try, such as loading strSrcWord
                // or saving the result.
                MessageBox.Show(ex.Message);
            }
        }

        public static void WordTableAddRows(DocumentBuilder builder, Table table, string key, string json)
        {
            // An empty value is treated as an empty array, which produces no rows.
            if (string.IsNullOrEmpty(json))
                json = "[]";

            // The wrapper gives DeserializeXmlNode a single root object. Each array item becomes a
            // repeated TotalRows element: "[{\"a\":1},{\"a\":2}]" yields two TotalRows nodes, each
            // holding an element a.
            json = "{\"root\":{\"TotalRows\":" + json + "}}";

            XmlDocument doc = JsonConvert.DeserializeXmlNode(json);
            XmlNode root = doc.DocumentElement;
            if (root == null) return;
            // re is the table row being written and j is the serial number shown in column 0; they
            // are separate because re starts after the header rows.
            int re = 0;

            //跳过商务条款偏离表,技术条款偏离表,开标一览表，没有TableStart
            if (key == "{商务条款偏离表}"
                || key == "{技术条款偏离表}"
                || key == "{分项报价表}"
                || key == "{开标一览表}"
                )
            {
                // These four forms start writing at row 2, while the list forms start at row 1,
                // because re is incremented before each write.
                re = 1;
            }

            XmlNodeList nodeList = root.SelectNodes("TotalRows");

            if (nodeList == null) return;
            int j = 0;

            foreach (XmlNode childRow in nodeList)
            {
                // Only the text "true" selects a row, which is what a JSON boolean true becomes;
                // rows without the element are skipped by this branch.
                XmlNode xnIsSelect = childRow.SelectSingleNode("isSelect");
                string isSelect = xnIsSelect == null ? "" : xnIsSelect.InnerText;

                if (isSelect != null && isSelect == "true")
                {
                    ++j;
                    ++re;

                    #region 添加行

                    // The clone is appended at the end, and row re is the one written, as in
                    // GetDYDescriptionFile.
                    AddTableRow(table);

                    #endregion

                    #region 塞入值
                    AddTableCellText(builder, 0, re, 0, j.ToString());

                    // Every selected row must have a hyperlink element and every field its case
                    // reads. A missing element gives a null node, and the resulting exception is
                    // caught per key in GetTBFile.
                    string hyperlink = childRow.SelectSingleNode("hyperlink").InnerText;

                    switch (key)
                    {
                        case "{单位拟派人员表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("PMName").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("PMAge").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("PMSex").InnerText);
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("ZhiCheng").InnerText);
                            AddTableCellText(builder, 0, re, 5, childRow.SelectSingleNode("PMZheng").InnerText);

                            hyperlink = childRow.SelectSingleNode("zgzhyperlink").InnerText;
                            // Shows the text 资格证 as a link when a certificate link exists,
                            // otherwise 无 as plain text.
                            AddTableCellText(builder, 0, re, 6, string.IsNullOrEmpty(hyperlink) ? "无" : "资格证", hyperlink);
                            AddTableCellText(builder, 0, re, 7, childRow.SelectSingleNode("remark").InnerText);
                            break;
                        case "{完税证明表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("WanShuiType").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("JiaoNaDept").InnerText);
                            // These date fields use type 2, which gives a padded date and time
                            // with seconds.
                            AddTableCellText(builder, 0, re, 3, GetChineseDate(childRow.SelectSingleNode("JiaoNaDate").InnerText, 2));
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("JiaoNaMoney").InnerText);
                            AddTableCellText(builder, 0, re, 5, childRow.SelectSingleNode("remark").InnerText);
                            break;
                        case "{业绩资料表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("YJName").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("JianSheDanWei").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("ZhongBiaoPrice").InnerText);
                            //中标时间格式为年月日时分秒
                            AddTableCellText(builder, 0, re, 4, GetChineseDate(childRow.SelectSingleNode("ZhongBiaoDate").InnerText, 2));
                            AddTableCellText(builder, 0, re, 5, childRow.SelectSingleNode("remark").InnerText);
                            break;
                        case "{信誉资料表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("XinYuName").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("BanFaDepartment").InnerText);
                            AddTableCellText(builder, 0, re, 3, GetChineseDate(childRow.SelectSingleNode("BanFaDate").InnerText, 2));
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("remark").InnerText);
                            break;
                        case "{财务情况表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("MaterialName").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("CWYear").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("ShenJiDanWeiName").InnerText);
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("remark").InnerText);
                            break;
                        case "{拟投入的设施与设备表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("EquipName").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("EquipGuiGe").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("EquipBrand").InnerText);
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("Amount").InnerText);
                            break;
                        case "{资质证明表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("ZhengShuNo").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("ShowZY").InnerText);
                            AddTableCellText(builder, 0, re, 3, GetChineseDate(childRow.SelectSingleNode("DeadlineDate").InnerText, 2));
                            break;
                        case "{其他证明文件表}":
                        case "{供应商认为需要提供的其他资格证明文件和商务资料表}":
                        case "{供应商根据编制投标文件需要提供的其他相关文件表}":
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("ZhengMingName").InnerText, hyperlink);
                            AddTableCellText(builder, 0, re, 2, GetChineseDate(childRow.SelectSingleNode("ZhengMingDate").InnerText, 2));
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("ZhengMingUnit").InnerText);
                            break;
                        default:
                            break;
                    }



                    #endregion
                }

                // This second switch runs for every row whatever its isSelect value; for the list
                // forms it reaches default and does nothing.
                switch (key)
                {
                    case "{商务条款偏离表}":
                        // Rows with an empty TiaoMuNum are skipped without using a serial number,
                        // so the numbering stays continuous.
                        string TiaoMuNum = childRow.SelectSingleNode("TiaoMuNum").InnerText;
                        //清空没有标号的空白行
                        if (!string.IsNullOrEmpty(TiaoMuNum))
                        {
                            ++j;
                            ++re;

                            #region 添加行

                            AddTableRow(table);

                            #endregion

                            #region 塞入值

                            AddTableCellText(builder, 0, re, 0, j.ToString());
                            AddTableCellText(builder, 0, re, 1, TiaoMuNum);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("TiaoKuan").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("XiangYing").InnerText);
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("PianLi").InnerText);

                            #endregion
                        }
                        continue;
                    case "{技术条款偏离表}":
                        string TiaoMuNum2 = childRow.SelectSingleNode("TiaoMuNum").InnerText;
                        //清空没有标号的空白行
                        if (!string.IsNullOrEmpty(TiaoMuNum2))
                        {
                            ++j;
                            ++re;

                            #region 添加行

                            AddTableRow(table);

                            #endregion

                            #region 塞入值

                            AddTableCellText(builder, 0, re, 0, j.ToString());
                            AddTableCellText(builder, 0, re, 1, TiaoMuNum2);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("GuiGe").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("XiangYing").InnerText);
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("PianLi").InnerText);

                            #endregion
                        }
                        continue;
                    case "{开标一览表}":
                        string FenBaoNum = childRow.SelectSingleNode("FenBaoNum").InnerText;
                        //开标一览表分包号是要设置为生成的表格数据，不能按原来的行一行一行，所以要单独处理
                        //行户递增
                        if (!string.IsNullOrEmpty(FenBaoNum))
                        {
                            // The opening summary form has no serial column; column 0 holds the
                            // package number instead.
                            ++re;

                            //开标一览表分包号是要设置为生成的表格数据，不能按原来的行一行一行
                            if (table.Rows[re].Cells[0].Range.Text != "\u0007")
                                AddTableRow(table, re);

                            #region 塞入值

                            AddTableCellText(builder, 0, re, 0, FenBaoNum);
                            AddTableCellText(builder, 0, re, 1, childRow.SelectSingleNode("Name").InnerText);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("BaoJia").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("ZXWbaojia").InnerText);

                            #endregion
                        }
                        continue;
                    case "{分项报价表}"://分项报价表还按原格式
                        // Rows with no name are skipped, and only kept rows advance the serial
                        // number.
                        string Name = childRow.SelectSingleNode("Name").InnerText;
                        //清空没有标号的空白行
                        if (!string.IsNullOrEmpty(Name))
                        {
                            ++j;
                            ++re;

                            #region 添加行

                            AddTableRow(table);

                            #endregion

                            #region 塞入值

                            AddTableCellText(builder, 0, re, 0, j.ToString());
                            AddTableCellText(builder, 0, re, 1, Name);
                            AddTableCellText(builder, 0, re, 2, childRow.SelectSingleNode("YaoQiu").InnerText);
                            AddTableCellText(builder, 0, re, 3, childRow.SelectSingleNode("BaoJia").InnerText);
                            AddTableCellText(builder, 0, re, 4, childRow.SelectSingleNode("DanJia").InnerText);

                            #endregion
                        }
                        continue;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// 添加一行
        /// </summary>
        /// <param name="table"></param>
        private static void AddTableRow(Table table)
        {
            // The new row is cloned from the current last row and placed after it, so it inherits
            // the look of the final row.
            AddTableRow(table, table.Rows.Count - 1);
        }

        /// <summary>
        /// 添加一行
        /// </summary>
        /// <param name="table"></param>
        /// <param name="rowIndex"></param>
        private static void AddTableRow(Table table, int rowIndex)
        {
            // A deep clone copies the row and cell formatting, and clearing the children then
            // removes the cloned contents. An out-of-range rowIndex throws.
            Row rowclone = (Row)table.Rows[rowIndex].Clone(true);
            foreach (Cell cell in rowclone.Cells)
            {
                cell.RemoveAllChildren();
            }

            // The clone is placed directly below its source row, so later rows move down by one.
            table.Rows.Insert(rowIndex + 1, rowclone);
        }

        /// <summary>
        /// 向单元格写文本
        /// </summary>
        /// <param name="builder">Word文档编辑器</param>
        /// <param name="tableIndex">第几个表格</param>
        /// <param name="rowIndex">第几行</param>
        /// <param name="columnIndex">第几列</param>
        /// <param name="cellText">文本</param>
        private static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText)
        {
            // The default overloads centre the text and add no link.
            AddTableCellText(builder, tableIndex, rowIndex, columnIndex, cellText, "", ParagraphAlignment.Center);
        }

        /// <summary>
        /// 向单元格写文本
        /// </summary>
        /// <param name="builder">Word文档编辑器</param>
        /// <param name="tableIndex">第几个表格</param>
        /// <param name="rowIndex">第几行</param>
        /// <param name="columnIndex">第几列</param>
        /// <param name="cellText">文本</param>
        /// <param name="cellUrl">链接地址</param>
        private static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText, string cellUrl)
        {
            AddTableCellText(builder, tableIndex, rowIndex, columnIndex, cellText, cellUrl, ParagraphAlignment.Center);
        }

        /// <summary>
        /// 向单元格写文本
        /// </summary>
        /// <param name="builder">Word文档编辑器</param>
        /// <param name="tableIndex">第几个表格</param>
        /// <param name="rowIndex">第几行</param>
        /// <param name="columnIndex">第几列</param>
        /// <param name="cellText">文本</param>
        private static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText, string cellUrl, ParagraphAlignment align)
        {
            // Character index 0 places the cursor at the start of the cell; the colour and
            // alignment set below stay set on the builder for later writes.
            builder.MoveToCell(tableIndex, rowIndex, columnIndex, 0);
            //设置颜色
            builder.Font.Color = System.Drawing.Color.Blue;
            //单元格内容居中
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            builder.ParagraphFormat.Alignment = align;

            //加了链接的字体显示带下划线
            if (!string.IsNullOrEmpty(cellUrl))
            {
                // The underline stays on for later hyperlinks; plain text turns it off.
                builder.Font.Underline = Underline.Single;

                // The false argument makes cellUrl a web address rather than a bookmark name;
                // cellText is the visible link text.
                builder.InsertHyperlink(cellText, cellUrl, false);
            }
            else
            {
                builder.Font.Underline = Underline.None;
                builder.Write(cellText);
            }
        }

        #endregion


        #region 替换方法

        /// <summary>
        /// 替换方法
        /// </summary>
        private class InsertDocumentAtReplaceHandler : IReplacingCallback
        {
            /// <summary>
            /// Loads the scoring file from m_PBXZPath on every match and inserts its body after the
            /// paragraph that holds the marker. That paragraph is then removed, so any other text
            /// it held is lost.
            /// </summary>
            ReplaceAction IReplacingCallback.Replacing(ReplacingArgs e)
            {
                Document subDoc = new Document(m_PBXZPath);
                Paragraph para = (Paragraph)e.MatchNode.ParentNode;
                InsertDocument(para, subDoc);
                para.Remove();
                // Skip stops the replacer from editing the match text itself, since its paragraph
                // has already been removed from the document.
                return ReplaceAction.Skip;
            }
        }

        /// <summary>
        /// 替换方法
        /// </summary>
        private class ReplaceWithHtmlEvaluator : IReplacingCallback
        {
            ReplaceAction IReplacingCallback.Replacing(ReplacingArgs e)
            {
                // The builder is placed at the matched run, so the HTML goes in at that position,
                // and the empty replacement then deletes the placeholder text.
                DocumentBuilder builder = new DocumentBuilder((Document)e.MatchNode.Document);
                builder.MoveTo(e.MatchNode);
                //答疑文件的替换
                builder.InsertHtml(string.Format("<font color='red'>{0}</font>", m_ReplaceValue));

                e.Replacement = "";
                return ReplaceAction.Replace;
            }
        }


        /// <summary>
        /// 替换方法
        /// </summary>
        private class ReplaceWithHtmlBREvaluator : IReplacingCallback
        {
            ReplaceAction IReplacingCallback.Replacing(ReplacingArgs e)
            {
                DocumentBuilder builder = new DocumentBuilder((Document)e.MatchNode.Document);
                builder.MoveTo(e.MatchNode);
                // HtmlEncode leaves newlines as they are, so each one becomes a break followed by
                // eight non-breaking spaces of indent. The field is overwritten in place, so later
                // matches in the same Replace get the already-converted text unchanged.
                m_ReplaceValue = m_ReplaceValue.Replace("\n", "<br />&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
                builder.InsertHtml(string.Format("<font color='blue'>{0}</font>", m_ReplaceValue));

                e.Replacement = "";
                return ReplaceAction.Replace;
            }
        }

        #endregion

    }
}
