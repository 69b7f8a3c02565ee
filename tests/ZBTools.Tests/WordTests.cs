/*
 * Checks the Word output of the tender tool: the tender text exported from a saved project,
 * clarification copies with changed values marked in red, the rows of the scoring template's
 * table, and conversion of Word to PDF. The internal helpers YDWord and PDFHelper are reached by
 * reflection through Run. Templates come from the app's wwwroot/zfcg/zb/doc folder, and results
 * are read with the Open XML SDK. Values builds the parallel name and value lists that these
 * helpers take, including scoring rows as JSON.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace ZBTools.Tests
{
    public class WordTests
    {
        private static string Template(string strName)
        {
            // This resolves a template name inside the app folder's wwwroot/zfcg/zb/doc.
            return Path.Combine(TestUtil.AppDir, "wwwroot", "zfcg", "zb", "doc", strName);
        }

        // YDWord and PDFHelper are internal classes of ZBTools: called by reflection.
        private static object Run(string strClass, string strMethod, params object[] args)
        {
            try
            {
                return typeof(ZBFrm).Assembly.GetType("ZBTools." + strClass).GetMethod(strMethod).Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Both lists grow together, so each name keeps the same index as its value.
        /// </summary>
        private static void Add(ArrayList names, ArrayList values, string strName, string strValue)
        {
            names.Add(strName);
            values.Add(strValue);
        }

        /// <summary>
        /// Index 0 is 项目名称, which the export test overwrites. Each scoring method has an ID and a
        /// JSON rows object: the 业绩 rows carry a maximum and a minimum score, and the 服务 row
        /// carries four grade scores.
        /// </summary>
        private static ArrayList Values(out ArrayList names)
        {
            names = new ArrayList();
            ArrayList values = new ArrayList();
            Add(names, values, "项目名称", "城东街道保洁服务");
            Add(names, values, "标段编号", "NJ-2025-07");
            Add(names, values, "采购人", "城东街道办事处");
            Add(names, values, "投标截止时间及开标时间", "2025-03-10 09:30");
            Add(names, values, "详细评审报价评分", "报价分30分");
            Add(names, values, "详细评审业绩评分方法ID", "2");
            Add(names, values, "详细评审业绩评分", "{\"rows\":[{\"PingFenYinSu\":\"类似业绩\",\"PingFenBiaoZhun\":\"每项1分\",\"ZuiGaoFen\":\"5\",\"ZuiDiFen\":\"0\"},"
                + "{\"PingFenYinSu\":\"业绩规模\",\"PingFenBiaoZhun\":\"按合同额\",\"ZuiGaoFen\":\"3\",\"ZuiDiFen\":\"0\"}]}");
            Add(names, values, "详细评审服务评分方法ID", "3");
            Add(names, values, "详细评审服务评分", "{\"rows\":[{\"PingFenYinSu\":\"服务方案\",\"PingFenBiaoZhun\":\"方案完整\",\"YouFen\":\"10\",\"LiangFen\":\"8\",\"ZhongFen\":\"5\",\"ChaFen\":\"2\"}]}");
            return values;
        }

        private static W.Body Body(WordprocessingDocument doc)
        {
            return doc.MainDocumentPart.Document.Body;
        }

        // bExportToWord saves the tender text filled with the project's values (the scoring
        // chapter put in) where the save dialog says; in a clarification round the changed value
        // comes out red, and a fixed-price tender text takes its scoring chapter as it was made.
        [Fact]
        public void ExportToWordFillsTheTenderTextAndMarksChangesRed()
        {
            // The export is checked against the values of the project that TestUtil.SavedProject
            // opens, not against the Values lists.
            ZBFrm frm = TestUtil.SavedProject();
            string strDir = TestUtil.NewDir();
            string strExport = Path.Combine(strDir, "招标文件.docx");
            // The save dialog's file name is preset, and the answerer returns OK, so the export
            // writes there.
            TestUtil.Get<System.Windows.Forms.SaveFileDialog>(frm, "saveDlg").FileName = strExport;
            using (Answerer ans = TestUtil.Answer(System.Windows.Forms.DialogResult.OK))
            {
                TestUtil.Call(frm, "bExportToWord_ItemClick", null, null);
                // Exactly one dialog is answered during the export.
                Assert.Equal(1, ans.Count);
            }
            TestUtil.Close(frm);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(strExport, false))
            {
                string strText = Body(doc).InnerText;
                Assert.Contains("城西街道物业服务", strText);
                Assert.Contains("NJ-2025-09", strText);
                // The deadline must appear in the written 年月日时分 form, so the export reformats it.
                Assert.Contains("2025年4月22日9时30分", strText);
                Assert.Contains("方案", strText);
                // Neither a {项目名称} placeholder nor the [CHAPT3REPLACE] marker may remain after
                // filling.
                Assert.DoesNotContain("{项目名称}", strText);
                Assert.DoesNotContain("[CHAPT3REPLACE]", strText);
            }

            ArrayList names;
            ArrayList values = Values(out names);
            // Index 0 is 项目名称. Its new value differs from the one in dyOld, which makes it the
            // changed field.
            values[0] = "城东街道保洁服务（二期）";
            ArrayList dyNames = new ArrayList { "项目名称" };
            ArrayList dyOld = new ArrayList { "城东街道保洁服务" };
            ArrayList dyNew = new ArrayList { values[0] };
            // dyNames, dyOld, dyNew and dyPages are parallel lists: the one changed field, its old
            // and new values, and the page it belongs to.
            ArrayList dyPages = new ArrayList { "基本信息.html" };
            string strDY = Path.Combine(strDir, "dy", "ZBWJ_ZHF.docx");
            Directory.CreateDirectory(Path.GetDirectoryName(strDY));
            // GetDYDocFile fills the template from names and values and marks each field listed in
            // dyNames.
            Run("YDWord", "GetDYDocFile", Template("ZBWJ_ZHF.docx"), strDY, names, values, dyNames, dyOld, dyNew, dyPages);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(strDY, false))
            {
                // The new value must sit in a run of its own whose color is FF0000.
                Assert.Contains(Body(doc).Descendants<W.Run>(), r => r.InnerText == "城东街道保洁服务（二期）"
                    && r.RunProperties != null && r.RunProperties.Color != null && r.RunProperties.Color.Val == "FF0000");
            }

            string strZdj = Path.Combine(strDir, "dy", "ZBWJ_ZDJ.docx");
            // The scoring document is made first in the same dy folder, before the tender text
            // that includes it.
            Run("YDWord", "GetDYDocFile", Template("PBXZ_ZDJ.docx"), Path.Combine(strDir, "dy", "PBXZ_ZDJ.docx"), names, values, dyNames, dyOld, dyNew, dyPages);
            Run("YDWord", "GetDYDocFile", Template("ZBWJ_ZDJ.docx"), strZdj, names, values, dyNames, dyOld, dyNew, dyPages);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(strZdj, false))
            using (WordprocessingDocument pbxz = WordprocessingDocument.Open(Template("PBXZ_ZDJ.docx"), false))
            {
                // The first non-empty paragraph of the PBXZ_ZDJ template must appear in the tender
                // text.
                Assert.Contains(Body(pbxz).Descendants<W.Paragraph>().First(p => p.InnerText.Length > 0).InnerText, Body(doc).InnerText);
                Assert.DoesNotContain("[CHAPT3REPLACE]", Body(doc).InnerText);
            }
        }

        // The scoring template gets one row per scoring item, and the filled
        // document turns into a PDF.
        [Fact]
        public void ScoringTemplateGetsOneRowPerItemAndBecomesPdf()
        {
            string strDir = TestUtil.NewDir();
            ArrayList names;
            ArrayList values = Values(out names);
            string strDoc = Path.Combine(strDir, "PBXZ_ZHF.docx");
            // GetPBMethod fills the scoring template from the same name and value lists.
            Run("YDWord", "GetPBMethod", Template("PBXZ_ZHF.docx"), strDoc, names, values);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(strDoc, false))
            {
                W.TableRow[] rows = Body(doc).Descendants<W.Table>().First().Elements<W.TableRow>().ToArray();
                // Item rows are the ones after the first 24 and before the last, and cell 3 holds
                // the item name. For example, a table of 28 rows gives Skip(24) and then Take(3).
                string[] items = rows.Skip(24).Take(rows.Length - 25).Select(r => r.Elements<W.TableCell>().ElementAt(3).InnerText).ToArray();
                // The two 业绩 rows come before the 服务 row, and each group keeps its JSON order.
                Assert.Equal(new[] { "类似业绩", "业绩规模", "服务方案" }, items);
                Assert.Contains("报价分30分", Body(doc).InnerText);
            }

            string strPdf = Path.Combine(strDir, "zip", "评标办法细则部分.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(strPdf));
            // MSWord2PDF returns a bool, and the target folder is created beforehand.
            Assert.True((bool)Run("PDFHelper", "MSWord2PDF", strDoc, strPdf));
            // A PDF file begins with the characters %PDF, so the first four characters are
            // compared.
            Assert.Equal("%PDF", new string(File.ReadAllText(strPdf).Take(4).ToArray()));
        }
    }
}
